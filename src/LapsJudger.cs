/*
 * Judges a lap race. Player 1's lap callback, and every frame outside Finish, refresh each
 * player's elapsed time, current lap and rank sprite. isFinish flags karts that have completed the
 * configured laps and latches once any kart is flagged. It then reports the race over after
 * winDelay seconds of further calls, so it must be called each frame for that delay to track real
 * time. A win needs any player kart ranked at or below winRank.
 */
using UnityEngine;
using System.Collections.Generic;

public class LapsJudger : Judger {
    private LapsMode mDefs = null;
    private bool mSomeoneIsOk = false;
    private float mDelayTime;
    private LapsRef mLapsRef;

    public LapsJudger() : base()
    {
        mDelayTime = 0;
    }

    public override void initDelegate()
    {
        base.initDelegate();
        // Player 1's lap events call flush at once, on top of the refresh each frame.
        Player1.mReceiver = onLapChanged;
    }

    public override void initUIRef(ModeRef tRef)
    {
        base.initUIRef(tRef);

        mLapsRef = tRef  as LapsRef;
    }

    public override ModeNameRefs.G_Def GMode
    {
        get { return ModeNameRefs.G_Def.Laps; }
    }

    public override void setModeDefs(BaseMode mode)
    {
        base.setModeDefs(mode);
        mDefs = mGameMode as LapsMode;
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
        // The call that first finds a finished kart only sets the latch through searchFinish and
        // still returns false. The delay counts from the next call, so with winDelay 2 the race
        // ends about two seconds of frames after the first finisher.
        setAllFlags();
        if (!mSomeoneIsOk)
        {
            searchFinish();
            return false;
        }
        mDelayTime += Time.deltaTime;
        if (mDelayTime >= mDefs.winDelay)
        {
            return true;
        }
        return false;
    }

    public override bool isWin()
    {
        foreach (NSRouteController kart in mKarts)
        {
            // Only player karts count toward a win; any one of them at or below winRank is enough.
            if (kart.IsPlayer == false) continue;

            if (kart.Rank <= mDefs.winRank)
            {
                return true;
            }
        }
        return false;
    }

    public override void flush()
    {
        int tmpValue = 0;
        int rank = 0;

        //p1
        mLapsRef.p1TxtTime.text = formatTime(Player1.UseTime);
        // The lap in progress is completed laps plus one, capped at the total, so 3 completed of 3
        // reads 3 / 3.
        if (Player1.Laps < mDefs.laps)
        {
            tmpValue = Player1.Laps + 1;
        }
        else
        {
            tmpValue = mDefs.laps;
        }
        mLapsRef.p1TxtLaps.text = tmpValue + " / " + mDefs.laps;
        rank = Player1.Rank;
        // With no distance yet, player 1 takes the last rank slot in one-player mode, or the one
        // before it in two-player mode, which leaves the last slot for player 2.
        if (Player1.Distance <= 0)
        {
            rank = mKarts.Count - 1;
            if (KartGameManager.sMode == KartGameManager.Mode_P2)
            {
                rank--;
            }
        }
        mLapsRef.p1SprRank.spriteName = UIDefs.SPR_RANK_NAMES[rank];

        //p2
        if (KartGameManager.sMode == KartGameManager.Mode_P2)
        {
            mLapsRef.p2TxtTime.text = formatTime(Player2.UseTime);
            if (Player2.Laps < mDefs.laps)
            {
                tmpValue = Player2.Laps + 1;
            }
            else
            {
                tmpValue = mDefs.laps;
            }
            mLapsRef.p2TxtLaps.text = tmpValue + " / " + mDefs.laps;

            rank = Player2.Rank;
            if (Player2.Distance <= 0)
            {
                rank = mKarts.Count - 1;
            }
            mLapsRef.p2SprRank.spriteName = UIDefs.SPR_RANK_NAMES[rank];
        }

    }

    private void setAllFlags()
    {
        setFinish(mKarts);
    }

    private void setFinish(List<NSRouteController> karts)
    {
        foreach (NSRouteController kart in karts)
        {
            if (kart.IsFinish == true)
            {
                continue;
            }
            if (kart.Laps >= mDefs.laps)
            {
                kart.IsFinish = true;
            }
        }
    }

    private void searchFinish()
    {
        foreach (NSRouteController kart in mKarts)
        {
            // Stops at the first finished kart; once set, the latch stays true for the rest of the
            // race.
            if (kart.IsFinish == true)       //有人完成比赛就置真
            {
                mSomeoneIsOk = true;
                return;
            }
        }
    }

    //完成一圈时调用
    private void onLapChanged()
    {
        flush();
    }
}
