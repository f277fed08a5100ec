using UnityEngine;
using System.Collections.Generic;

public class TimeJudger : Judger 
{
    private TimeMode mDefs;
    private bool mSomeoneIsOk;
    private TimeRef mTimeRef;

    public override ModeNameRefs.G_Def GMode
    {
        get
        {
            return ModeNameRefs.G_Def.Time;
        }
    }

    /// <summary>
    /// Inits the UI ref.
    /// </summary>
    /// <param name="tRef">T ref.</param>
    public override void initUIRef(ModeRef tRef)
    {
        base.initUIRef(tRef);
        mTimeRef = tRef as TimeRef;
    }

    /// <summary>
    /// Sets the mode defination.
    /// </summary>
    /// <param name="mode">Mode.</param>
    public override void setModeDefs(BaseMode mode)
    {
        base.setModeDefs(mode);
        mDefs = mGameMode as TimeMode;
    }

    /// <summary>
    /// Update this instance.
    /// </summary>
    public override void update()
    {
        base.update();
        if(mStatus != J_Status.Finish)
        {
            flush();
        }
    }

    /// <summary>
    /// Check the Game is Finish or not.
    /// Here, is check the every kart is Finish or not, == appropriative.
    /// </summary>
    /// <returns><c>true</c>, if finish was ised, <c>false</c> otherwise.</returns>
    public override bool isFinish()
    {
        // Flags must be set before the check so karts that ran out of time or laps count as
        // finished this frame.
        setAllFlags();
        // The race ends as soon as any human kart is finished; computer karts alone never end it.
        if (!mSomeoneIsOk)
        {
            searchFinish();
            return false;
        }
        return true;
    }

    /// <summary>
    /// Check win or not, for the game has finish or not, the kart's flags is all setted.
    /// </summary>
    /// <returns><c>true</c>, if win was ised, <c>false</c> otherwise.</returns>
    public override bool isWin()
    {
        foreach (NSRouteController kart in mKarts)
        {
            if (!kart.IsPlayer)
            {
                continue;
            }
            // A win needs a human kart whose used time stayed strictly under the limit; a kart
            // clamped to the limit exactly counts as a loss.
            if (kart.mKtTimeMode.usedTime < mDefs.limitedTime)
            {
                // Also latches the finished flag so isFinish keeps returning true after a win.
                mSomeoneIsOk = true;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Flushes the time, laps and rank UI.
    /// </summary>
    public override void flush()
    {
        int sLaps = 0;
        int iRank = 0;
        // Remaining time is the limit minus the time used; setFinish clamps used time to the
        // limit, so a finished kart shows zero rather than a negative value.
        mTimeRef.p1TxtTime.text = formatTime(mDefs.limitedTime - Player1.mKtTimeMode.usedTime);
        // The lap counter shows the lap being driven, one past the completed laps, and is held at
        // the total once all laps are done, e.g. 3 laps with 1 completed shows "2 / 3".
        if (Player1.Laps < mDefs.laps)
        {
            sLaps = Player1.Laps + 1;
        }
        else
        {
            sLaps = mDefs.laps;
        }
        mTimeRef.p1TxtLaps.text = sLaps + " / " + mDefs.laps;
        iRank = Player1.Rank;
        // A kart that has not moved past the start has no meaningful rank yet, so it is shown in
        // last place; in two-player mode one is subtracted from the first player's fallback rank.
        if (Player1.Distance <= 0)
        {
            // no init here.
            iRank = mKarts.Count - 1;
            if (KartGameManager.sMode == KartGameManager.Mode_P2)
            {
                iRank--;
            }
        }
        // The rank value is used directly as an index into the rank sprite names, so it must stay
        // within that array's bounds.
        mTimeRef.p1SprRank.spriteName = UIDefs.SPR_RANK_NAMES[iRank];
        if (KartGameManager.sMode == KartGameManager.Mode_P2)
        {
            mTimeRef.p2TxtTime.text = formatTime(mDefs.limitedTime - Player2.mKtTimeMode.usedTime);
            if (Player2.Laps < mDefs.laps)
            {
                sLaps = Player2.Laps + 1;
            }
            else
            {
                sLaps = mDefs.laps;
            }
            mTimeRef.p2TxtLaps.text = sLaps + " / " + mDefs.laps;
            iRank = Player2.Rank;
            if (Player2.Distance <= 0)
            {
                iRank = mKarts.Count - 1;
            }
            mTimeRef.p2SprRank.spriteName = UIDefs.SPR_RANK_NAMES[iRank];
        }
    }

    /// <summary>
    /// Searchs the finish.
    /// </summary>
    private void searchFinish()
    {
        foreach (NSRouteController kart in mKarts)
        {
            if (!kart.IsPlayer)
            {
                continue;
            }
            if (kart.IsFinish)
            {
                mSomeoneIsOk = true;
                break;
            }
        }
    }

    /// <summary>
    /// Sets the all flags.
    /// </summary>
    private void setAllFlags()
    {
        setFinish(mKarts);
    }

    /// <summary>
    /// Sets the finish.
    /// </summary>
    /// <param name="karts">Karts.</param>
    private void setFinish(List<NSRouteController> karts)
    {
        foreach (NSRouteController kart in karts)
        {
            if (kart.IsFinish)
            {
                continue;
            }
            // A kart finishes either by completing all laps or by using up the time limit; both
            // checks run, so a kart can meet both in the same frame.
            if (kart.Laps >= mDefs.laps)
            {
                kart.IsFinish = true;
            }
            if (kart.mKtTimeMode.usedTime >= mDefs.limitedTime)
            {
                // Clamp so the displayed remaining time never drops below zero.
                kart.mKtTimeMode.usedTime = mDefs.limitedTime;
                kart.IsFinish = true;
            }
        }
    }

    /// <summary>
    /// Inits trigger in the Karts.
    /// </summary>
    public override void initDelegate()
    {
        base.initDelegate();
        int i = 0;
        foreach (NSRouteController kart in KartGameManager.sInstance.Karts)
        {
            // Each kart gets its own time-tracking component; only the first kart, and the second
            // in two-player mode, get a time animation bound to the HUD.
            kart.mKtTimeMode = kart.gameObject.AddComponent<KartTimeMode>();
            kart.mKtTimeMode.mRouteController = kart;
            // The order here matches the kart list, in which player one is added first and player
            // two second.
            if (i == 0)
            {
                kart.mKtTimeMode.mTimeAnimation = mTimeRef.p1TxtTime.GetComponent<TimeModeTimeAnimation>();
            }
            else if (i == 1 && KartGameManager.sMode == KartGameManager.Mode_P2)
            {
                kart.mKtTimeMode.mTimeAnimation = mTimeRef.p2TxtTime.GetComponent<TimeModeTimeAnimation>();
            }
            i++;
        }
    }
}
