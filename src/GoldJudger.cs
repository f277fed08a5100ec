/*
 * Judges a gold-collecting mode. In every state except Finish, it shows each player's remaining
 * time and gold against the goal. The race ends when player 1's used time reaches the limit or
 * either player reaches the winning gold. A win requires the gold goal, so running out of time
 * alone ends the race as a loss.
 */
using UnityEngine;

public class GoldJudger : Judger
{
    private GoldMode mDefs = null;
    private GoldRef mGoldRef;

    public GoldJudger()
    {
    }

    public override ModeNameRefs.G_Def GMode
    {
        get { return ModeNameRefs.G_Def.Gold; }
    }

    public override void initUIRef(ModeRef tRef)
    {
        base.initUIRef(tRef);
        mGoldRef = tRef as GoldRef;
    }

    public override void setModeDefs(BaseMode mode)
    {
        base.setModeDefs(mode);
        mDefs = mGameMode as GoldMode;
    }

    public override void update()
    {
        base.update();
        if (mStatus != J_Status.Finish)
        {
            flush();
        }
    }

    public override bool isFinish()
    {
        // The time limit is measured against player 1's used time.
        if (Player1.UseTime >= mDefs.maxTime)
        {
            return true;
        }
        if (Player1.Gold >= mDefs.winGold)
        {
            return true;
        }
        if (null!=Player2 && Player2.Gold >= mDefs.winGold)
        {
            return true;
        }
        return false;
    }

    public override bool isWin()
    {
        if (Player1.Gold >= mDefs.winGold)
        {
            return true;
        }
        if (null != Player2 && Player2.Gold >= mDefs.winGold)
        {
            return true;
        }
        return false;
    }

    public override void flush()
    {
        mGoldRef.p1TxtTime.text = formatTime(mDefs.maxTime - Player1.UseTime);
        // Gold is shown as collected over goal, for example 12 / 50.
        mGoldRef.p1TxtGold.text = Player1.Gold + " / " + mDefs.winGold;
        if (KartGameManager.sMode == KartGameManager.Mode_P2)
        {
            mGoldRef.p2TxtTime.text = formatTime(mDefs.maxTime - Player2.UseTime);
            mGoldRef.p2TxtGold.text = Player2.Gold + " / " + mDefs.winGold;
        }
    }
}
