/*
 * Judges an elimination mode. While Driving a bomb timer runs, and each time it reaches the mode's
 * blast time the kart at the end of the kart list explodes, is removed through NSRouteManager and
 * loses its role icon. An urgency state colours and animates the timer when less than the urgency
 * margin remains, and each blast clears it. The race ends when every remaining kart is a player or
 * every player has been destroyed, and only the first case is a win. setModeDefs must come before
 * initUIRef, which reads the blast time and builds one icon per kart.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SurvivalJudger : Judger
{
    /// <summary>
    /// Raised with the destroyed kart, only when that kart is a player.
    /// </summary>
    public System.Action<NSRouteController> evtDestroyKart;

    private SurvivalMode mDefs = null;
    private float mBlastTime;
    private Color mSaveTxtClr = Color.white;
    /// <summary>
    /// Holds destroyed player karts only; hasPlayer compares its count with the number of players.
    /// </summary>
    private List<NSRouteController> mDestroyedKarts;
    private SurvivalRef mSurvivalRef;
    private TweenPosition mPosTw;
    private Animation mAnimUrgency;
    private bool mInUrgency = false;
    private List<UIRoleIconController> mIcons;
    /// <summary>
    /// Tracks the state until Driving is first seen, so bombController.setDriving runs a single
    /// time.
    /// </summary>
    private J_Status mLastStatus;

    public SurvivalJudger()
    {
        mDestroyedKarts = new List<NSRouteController>();
        mIcons = new List<UIRoleIconController>();
    }

    public override ModeNameRefs.G_Def GMode
    {
        get { return ModeNameRefs.G_Def.Survival; }
    }

    public override void initUIRef(ModeRef tRef)
    {
        base.initUIRef(tRef);

        mSurvivalRef = tRef  as SurvivalRef;

        // The animation and the original text colour are captured here so setUrgency can turn
        // urgency on and restore the text afterwards.
        mAnimUrgency = mSurvivalRef.p1TxtBlast.GetComponent<Animation>();

        mSaveTxtClr = mSurvivalRef.p1TxtBlast.color;
        mSurvivalRef.bombController.setBombTime(mDefs.blastTime);

        initRoleIcons();
    }

    public override void setModeDefs(BaseMode mode)
    {
        base.setModeDefs(mode);
        mDefs = mGameMode as SurvivalMode;
    }

    public override void update()
    {
        base.update();
        switch (mStatus)
        {
            case J_Status.Driving:
                // The bomb timer advances only while Driving, so the intro, the countdown and
                // pauses use up no bomb time.
                mBlastTime += Time.deltaTime;
                if(mBlastTime >= mDefs.blastTime)
                {
                    mBlastTime = 0;
                    mSurvivalRef.bombController.setBlast();
                    removeLastKart();
                    setUrgency(false);
                }
                // With a blast time of 30 and an urgency margin of 5, urgency turns on once more
                // than 25 seconds have passed. After a blast the timer restarts at zero and
                // urgency stays off until the margin is reached again.
                if(false == mInUrgency && mDefs.blastTime - mBlastTime < mSurvivalRef.urgency)
                {
                    setUrgency(true);
                }
                // Icons are rebound by index every frame, so icon i follows whichever kart is at
                // position i in mKarts.
                updateRoleIcons();
                break;
        }

        if (mStatus != J_Status.Finish)
        {
            flush();
        }

        //开始的状态需更新定位结果 （显示第一圈炸弹时间错位问题）
        if (mLastStatus != J_Status.Driving)
        {
            // Once Driving has been recorded, this block stops running.
            mLastStatus = mStatus;
            if (mLastStatus == J_Status.Driving)
            {
                mSurvivalRef.bombController.setDriving();
            }
        }
    }

    public override bool isFinish()
    {
        if (false == hasPlayer())
        {
            return true;
        }
        foreach (NSRouteController kart in mKarts)
        {
            if (!kart.IsPlayer)
            {
                return false;
            }
        }
        return true;
    }

    public override bool isWin()
    {
        if (false == hasPlayer())
        {
            return false;
        }

        foreach (NSRouteController kart in mKarts)
        {
            if (!kart.IsPlayer)
            {
                return false;
            }
        }
        return true;
    }

    public override void flush()
    {
        // The blast label shows the seconds left until the next explosion; the rank fallback
        // matches the other judgers.
        int rank = 0;

        //p1
        mSurvivalRef.p1TxtBlast.text = formatTime(mDefs.blastTime - mBlastTime);
        rank = Player1.Rank;
        if (Player1.Distance <= 0)
        {
            rank = mKarts.Count - 1;
            if (KartGameManager.sMode == KartGameManager.Mode_P2)
            {
                rank--;
            }
        }
        mSurvivalRef.p1SprRank.spriteName = UIDefs.SPR_RANK_NAMES[rank];

        //p2
        if (KartGameManager.sMode == KartGameManager.Mode_P2)
        {
            rank = Player2.Rank;
            if (Player2.Distance <= 0)
            {
                rank = mKarts.Count - 1;
            }
            mSurvivalRef.p2SprRank.spriteName = UIDefs.SPR_RANK_NAMES[rank];
        }
    }

    #region Private Functions

    private bool hasPlayer()
    {
        // One player, or two when a second player kart exists; with two players, hasPlayer turns
        // false only after both are destroyed.
        int players = 1;
        if (null != Player2)
        {
            players++;
        }
        if (mDestroyedKarts.Count >= players)
        {
            return false;
        }
        return true;
    }

    private void removeLastKart()
    {
        ParticleSystem pt = null;

        // The kart at the end of mKarts is the one that explodes.
        NSRouteController tKartRef = mKarts[mKarts.Count - 1];
        pt = Object.Instantiate(Items.sItemAttr.m_BombExplodeEffect) as ParticleSystem;
        pt.transform.position = tKartRef.transform.position;
        // Only player karts are recorded and announced; a non-player kart is simply removed.
        if (tKartRef.IsPlayer)
        {
            Debug.Log("Do not clear player kart, the is just debug!");
            mDestroyedKarts.Add(tKartRef);
            if(null !=  evtDestroyKart)
            {
                evtDestroyKart(tKartRef);
            }
        }

        NSRouteManager.Instance.removeKart(tKartRef);

        // 相机绑定到随机KART
        KartScreenReference sr = tKartRef.GetComponent<KartScreenReference>();
        if (sr != null)
        {
            // In one-player mode the destroyed kart's camera moves to a random kart after one
            // second. In two-player mode its acceleration lines are switched off.
            if (KartGameManager.sMode == KartGameManager.Mode_P1)
            {
                KartGameManager.sInstance.StartCoroutine(setCameraToRandomKartDelay(sr, 1f));
            }
            else
            {
                sr.mFollowedCamera.mAccelerationLineEffect.enabled = false;
                sr.mFollowedCamera.mAccelerationLineEffect.m_AccelLine.Stop();
            }
        }

        removeLastIcon();
    }

    private IEnumerator setCameraToRandomKartDelay(KartScreenReference sr, float delay)
    {
        yield return new WaitForSeconds(delay);
        // The int overload of Random.Range excludes its upper bound, so any index from 0 to Count
        // - 1 can be picked. The list is read only after the delay has passed.
        sr.CloneTo(mKarts[Random.Range(0, mKarts.Count)].gameObject);
    }
    #endregion

    #region 角色Icons队列
    private void updateRoleIcons()
    {
        int i = 0;
        // The loop stops at the shorter of the two lists.
        for (i = 0; i < mKarts.Count && i < mIcons.Count; i++)
        {
            mIcons[i].setRouteRef(mKarts[i]);
        }
    }

    private void removeLastIcon()
    {
        UIRoleIconController icon = null;
        // Takes the icon at the end of mIcons, matching the kart removed from the end of mKarts.
        int last = mIcons.Count - 1;

        icon = mIcons[last];
        mIcons.RemoveAt(last);  //必须放在setBlast()前，不然Icons.length变化，会导致内容紊乱

        // When the icon's blast finishes, onEndBlasted slides the row and promotes the new last
        // icon.
        icon.evtOnEndBlasted += onEndBlasted;
        icon.setBlast();
    }
	
	private void initRoleIcons()
    {
        int i = 0;
        UIRoleIconController icon = null;
        Vector3 vec = Vector3.zero;

        //调整根原点位置，使最后一个Icon位于原点位置
        mPosTw = mSurvivalRef.rootRoles.GetComponent<TweenPosition>();
        vec = mSurvivalRef.rootRoles.transform.localPosition;
        // The root is shifted left by (count - 2) gaps: with 5 karts and a gap of 40 it moves 120
        // left, so icon 3 lands on the root's original x. The last icon is then reparented under
        // lastRoleRoot.
        vec.x = mSurvivalRef.rootRoles.transform.localPosition.x - ((mKarts.Count - 1 - 1) * mSurvivalRef.gap);
        mSurvivalRef.rootRoles.transform.localPosition = vec;

        vec = Vector3.zero;

        for (i = 0; i < mKarts.Count; i++)
        {
            icon = Object.Instantiate(AssetsHelper.Instance.KtComponents.roleIcon) as UIRoleIconController;

            // Icons are spaced gap apart: with gap 40, the icons sit at x 0, 40, 80 and so on.
            vec.x = mSurvivalRef.gap * i;
            icon.transform.parent = mSurvivalRef.rootRoles;
            icon.transform.rotation = Quaternion.identity;
            icon.transform.localPosition = vec;
            icon.transform.localScale = Vector3.one;

            icon.setRouteRef(mKarts[i]);
            mIcons.Add(icon);
        }
        // The final icon is moved out of the row as the marked one.
        initLastRoleIcon();
    }

    private void initLastRoleIcon()
    {
        int last = 0;
        UIRoleIconController icon = null;

        last = mIcons.Count - 1;
        icon = mIcons[last];
        icon.transform.parent = mSurvivalRef.lastRoleRoot;
        icon.transform.localPosition = Vector3.zero;

        // The icon under lastRoleRoot is shown as urgent; it is bound to the kart at the end of
        // the list, which is the next one to explode.
        icon.IsUrgency = true;
    }
    #endregion

    private void setUrgency(bool val)
    {
        // A repeated call with the same value returns early, so the animation is not restarted
        // every frame.
        if (mInUrgency == val)
        {
            return;
        }

        mInUrgency = val;
        mSurvivalRef.bombController.setUrgency(mInUrgency, mSurvivalRef.urgencyColor);
        if (mInUrgency)
        {
            mSurvivalRef.p1TxtBlast.color = mSurvivalRef.urgencyColor;
            mAnimUrgency.Play();
        }
        else
        {
            mSurvivalRef.p1TxtBlast.color = mSaveTxtClr;
            // Rewinding before stopping returns the animation to its first frame.
            mAnimUrgency.Rewind();
            mAnimUrgency.Stop();
        }
    }

    private void onEndBlasted()
    {
        Vector3 pos = Vector3.zero;

        // Tweens the row one gap to the right from where it stands now, for example from x -120 to
        // -80 with a gap of 40, then promotes the new last icon.
        pos = mPosTw.cachedTransform.localPosition;
        mPosTw.from = pos;
        pos.x += mSurvivalRef.gap;
        mPosTw.to = pos;
        mPosTw.Reset();
        mPosTw.Play(true);

        initLastRoleIcon();
    }
}
