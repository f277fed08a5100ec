/*
 * Judges a race where the players start after an extra wait. When the intro ends the judger enters
 * Waiting and adds up play time each frame. Once the player start time minus the countdown length
 * is reached, it switches to Countdown, and the base traffic-light callback then moves it to
 * Driving. While Driving it flags every kart that has completed the configured laps, and isFinish
 * reports true once any kart is flagged. In every state except Finish, flush refreshes each
 * player's start timer, lap counter and rank sprite, so setModeDefs must run before update.
 */
using UnityEngine;
using System.Collections.Generic;

public class BossJudger : Judger
{
    private BossMode mDefs = null;
    private bool mSomeoneIsOk = false;
    private float mDelayTime;
    private float mPlayTime;
    private BossRef mBossRef;
    /// <summary>
    /// Countdown length in seconds. update subtracts it from the player start time so the countdown
    /// ends at that start time: with a start time of 10 and a count time of 3, Countdown begins
    /// after 7 seconds of play time.
    /// </summary>
    private float mCountTime;

    public BossJudger() : base()
    {
        mDelayTime = 0;
    }

    public void setCountTime(float cTime)
    {
        mCountTime = cTime;
    }

    public override void initDelegate()
    {
        base.initDelegate();
        // The base traffic-light callback switches to mNextStatus when the lights come on, so this
        // makes the lights lead straight into Driving.
        mNextStatus = J_Status.Driving;
    }

    public override void initUIRef(ModeRef tRef)
    {
        base.initUIRef(tRef);
        mBossRef = tRef as BossRef;
    }

    public override ModeNameRefs.G_Def GMode
    {
        get { return ModeNameRefs.G_Def.Boss; }
    }

    public override void setModeDefs(BaseMode mode)
    {
        base.setModeDefs(mode);
        mDefs = mGameMode as BossMode;
    }

    /// <summary>
    /// The race ends on the first finisher; it does not wait for everyone.
    /// </summary>
    public override bool isFinish()
    {
        foreach (NSRouteController kart in mKarts)
        {
            if (kart.IsFinish == true)
            {
                return true;
            }
        }
        return false;
    }

    public override bool isWin()
    {
        // A win needs a rank at or below winRank, and either player reaching it counts.
        if (Player1.Rank <= mDefs.winRank)
        {
            return true;
        }
        if (null!=Player2 && Player2.Rank <= mDefs.winRank)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Unlike the base version, this never enters Countdown directly; update moves Waiting to
    /// Countdown when the timer is due.
    /// </summary>
    public override void introTurnOff()
    {
        mUiIntro.turnOff();
        //倒计时动画已经实现，这里只需要等待（因为倒计时开始比 “intro滚动结束” 可能早一些）；另外：自动驾驶的判断就是根据倒计时状态的值来的；
        setStatus(J_Status.Waiting);

    }

    public override void flush()
    {
        int tmpValue = 0;
        int rank = 0;

        //p1
        if (mPlayTime < mDefs.PlayerStartTime)
        {
            // Shows the time left until the player start time; once play time reaches it, the
            // timer's parent panel is hidden instead.
            mBossRef.p1TxtTime.text = formatTime(mDefs.PlayerStartTime - mPlayTime);
        }
        else
        {
            mBossRef.p1TxtTime.transform.parent.gameObject.SetActive(false);
        }
        // Shows the lap in progress, one more than the completed laps, capped at the total: with 3
        // laps and 1 completed it reads 2 / 3, and with 3 completed it stays 3 / 3.
        if (Player1.Laps < mDefs.laps)
        {
            tmpValue = Player1.Laps + 1;
        }
        else
        {
            tmpValue = mDefs.laps;
        }
        mBossRef.p1TxtLaps.text = tmpValue + " / " + mDefs.laps;
        rank = Player1.Rank;
        // A kart with no distance yet is placed in a rank slot at the back. With 6 karts, player 1
        // gets index 5 in one-player mode and index 4 in two-player mode, where player 2 takes
        // index 5.
        if (Player1.Distance <= 0)
        {
            rank = mKarts.Count - 1;
            if (KartGameManager.sMode == KartGameManager.Mode_P2)
            {
                rank--;
            }
        }
        mBossRef.p1SprRank.spriteName = UIDefs.SPR_RANK_NAMES[rank];

        //p2
        if (KartGameManager.sMode == KartGameManager.Mode_P2)
        {
            if (mPlayTime < mDefs.PlayerStartTime)
            {
                mBossRef.p2TxtTime.text = formatTime(mDefs.PlayerStartTime - mPlayTime);
            }
            else
            {
                mBossRef.p2TxtTime.transform.parent.gameObject.SetActive(false);
            }

            if (Player2.Laps < mDefs.laps)
            {
                tmpValue = Player2.Laps + 1;
            }
            else
            {
                tmpValue = mDefs.laps;
            }
            mBossRef.p2TxtLaps.text = tmpValue + " / " + mDefs.laps;
            rank = Player2.Rank;
            if (Player2.Distance <= 0)
            {
                rank = mKarts.Count - 1;
            }
            mBossRef.p2SprRank.spriteName = UIDefs.SPR_RANK_NAMES[rank];
        }
    }

    public override void update()
    {
        base.update();
        switch (mStatus)
        {
            case J_Status.Waiting:
                // Play time advances only in Waiting. Snapping it to the full start time makes
                // flush's remainder zero, so the timer panel is hidden as Countdown starts.
                mPlayTime += Time.deltaTime;
                if (mPlayTime >= mDefs.PlayerStartTime - mCountTime)
                {
                    mPlayTime = mDefs.PlayerStartTime;      //显示调整为 playStartTime 开始，因为剩余0.x秒不好处理
                    setStatus(J_Status.Countdown);
                }
                break;

            case J_Status.Driving:
                // Finish flags are updated only while Driving.
                setAllFlags();
                break;

            default:
                break;
        }
        if (mStatus != J_Status.Finish)
        {
            flush();
        }
    }

    private void setAllFlags()
    {
        setFinish(mKarts);
    }

    /// <summary>
    /// Already finished karts are skipped, so a flag, once set, is never cleared here.
    /// </summary>
    private void setFinish(List<NSRouteController> karts)
    {
        foreach(NSRouteController kart in karts)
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

}
