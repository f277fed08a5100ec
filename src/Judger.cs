/*
 * Base race judge that holds the race state machine and the shared UI and kart references that the
 * mode judgers build on. The host supplies the game UI, intro, traffic lights and kart list, then
 * the mode definitions and UI refs. setStatus switches state, shows or hides the game HUD and
 * pushes the new state to every kart. When the intro ends, the judger goes to Countdown if traffic
 * lights exist; the lights coming on then lead to mNextStatus. Subclasses override isFinish, isWin
 * and flush to define their rules and HUD.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class Judger
{
    public enum J_Status
    {
        Intro = 0,      //0
        Countdown,      //1
        Modeinfo,       //2
        Waiting,        //3       显示倒计时时间
        Driving,        //4
        Pause,          //5
        Finish,         //6       结束状态待判断 winRank，再发送结束界面数据
        Ending          //7
    };

    public int world, track, difficulty;
    /// <summary>
    /// Replaced by the intro's own time when setIntro is called.
    /// </summary>
    public float introTime = 2.0f;      //JUDGE_INTRO缺省时间

    protected Transform[] mBoards;      //记分板
    protected ModeRef mUIRef;
    protected BaseMode mGameMode;
    protected List<NSRouteController> mKarts = null;
    protected NSRouteController mPlayer1 = null;                             //玩家1的对象指针
    protected NSRouteController mPlayer2 = null;                             //玩家2的对象指针
    protected J_Status mStatus;
    protected GameObject mUiGame;
    protected UIIntro mUiIntro;
    protected UITrafficLights mTrafficLights;
    protected float mFreezeTime;
    /// <summary>
    /// State entered when the traffic lights come on, or straight after the intro when there are no
    /// lights.
    /// </summary>
    protected J_Status mNextStatus = J_Status.Driving;

    public Judger()
    { }

    public void setGameUI(GameObject gameUI)
    {
        mUiGame = gameUI;
    }
    public void setIntro(UIIntro ui)
    {
        mUiIntro = ui;
        introTime = mUiIntro.introTime;
    }
    public void setTrafficLights(UITrafficLights traffic)
    {
        mTrafficLights = traffic;
    }

    /// <summary>
    /// 游戏UI显示与停止
    /// </summary>
    /// <param name="isShow">是否显示</param>
    public void showGameUI(bool isShow)
    {
        // SetActive is called only when the visibility actually changes.
        if (isShow != mUiGame.activeSelf)
        {
            mUiGame.SetActive(isShow);
        }
    }

    /// <summary>
    /// 设置kart列表引用
    /// </summary>
    /// <param name="karts">所有对象</param>
    public void setKarts(List<NSRouteController> karts)
    {
        mKarts = karts;
    }

    public virtual ModeNameRefs.G_Def GMode
    {
        get { return ModeNameRefs.G_Def.Laps; }
    }

    //初始化UI引用
    public virtual void initUIRef(ModeRef tRef)
    {
        // Activates the mode's own UI root but keeps the game HUD hidden until a playing state
        // shows it. Subclasses call this first, then cast tRef to their own ref type.
        mUIRef = tRef;

        mUIRef.modeRoot.gameObject.SetActive(true);
        showGameUI(false);
    }

    public virtual void initDelegate()
    {
        if (null != mUiIntro)
        {
        }

        if (null != mTrafficLights)
        {
            // Only the traffic-light callback is wired here; it moves the judger to mNextStatus
            // when the lights report On.
            mTrafficLights.evtTrafficChanged = trafficTurnOff;
        }
    }

    public virtual void update()
    {
        switch (mStatus)
        {
            case J_Status.Intro:            //播放完毕由 -> intro中的代码触发进入“游戏计时开始/或动画”状态，即 modeinfo or countdown
                break;
            case J_Status.Modeinfo:         //播放完毕由 -> modeinfo中的代码触发进入"开始倒计时启动"状态
                break;
            case J_Status.Countdown:        //只是显示状态，由模式中对应的对象自行改变，不受速度与旋转控制（但受道具撞击）
                break;
            case J_Status.Driving:          //正常驾驶由具体模式来判断状态转换
                // Driving is the only state with work in the base update; the others are advanced
                // by callbacks or by subclasses.
                setSpeedScale();
                break;
            case J_Status.Pause:            //暂定状态，隐藏游戏Panel
                break;
            case J_Status.Ending:           //由运动状态具体模式逻辑来触发，显示统计界面，复位路况速度并停止路况；
                break;
        }
    }

    public virtual void setModeDefs(BaseMode mode)
    {
        world = mode.world;
        track = mode.track;
        difficulty = mode.difficulty;
        mGameMode = mode;
    }
    public BaseMode ModeDefs
    {
        get { return mGameMode; }
    }

    public virtual bool isFinish()
    {
        return false;
    }

    public virtual bool isWin()
    {
        return false;
    }

    public virtual NSRouteController winner()
    {
        NSRouteController moWinner = null;

        // Returns null unless isWin holds. Otherwise it returns the player with the lower Rank
        // value, and a tie goes to player 1.
        if (false == isWin())
        {
            return null;
        }

        moWinner = Player1;
        if (null!=Player2 && Player2.Rank < Player1.Rank)
        {
            moWinner = Player2;
        }
        return moWinner;
    }

    public virtual void flush()
    {
    }

    public virtual void introTurnOff()
    {
        mUiIntro.turnOff();

        // With lights, the intro leads to Countdown and the lights decide when driving starts;
        // without them, mNextStatus is entered at once.
        if (null != mTrafficLights)
        {
            setStatus(J_Status.Countdown);
        }
        else
        {
            setStatus(mNextStatus);
        }
        
    }
    
    public void setStatus(J_Status status)
    {
        mStatus = status;
        // Every state change resets mFreezeTime to zero.
        mFreezeTime = 0;
        switch (mStatus)
        {
            case J_Status.Intro:
                showGameUI(false);
                if (null != mUiIntro)
                {
                    mUiIntro.turnOn();
                }
                break;
            case J_Status.Modeinfo:
                break;
            case J_Status.Countdown:
                showGameUI(true);
                // Countdown expects mTrafficLights to be set; once turned on, the lights' callback
                // later leads to mNextStatus.
                mTrafficLights.turnOn();
                break;
            case J_Status.Waiting:
                showGameUI(true);
                break;
            case J_Status.Driving:
                showGameUI(true);
                break;
            case J_Status.Finish:
                showGameUI(false);
                // Finishing hides the HUD and hands player 1 to auto driving.
                Player1.setAutoDriving();
                break;
        }

        // Every kart receives the new state, so setKarts must be called before the first
        // setStatus.
        foreach(NSRouteController kart in mKarts)
        {
            kart.changeStatus(mStatus);
        }
    }

    public int PlayerDeaths
    {
        get { return Player1.Deaths; }
    }

    /// <summary>
    /// 格式化显示数字，以 02:09秒的时间形式返回
    /// </summary>
    /// <param name="time">float 浮点形式的10进制格式，如 2秒 09秒  56.13 秒等:(0.62或1或1.2等)</param>
    /// <returns></returns>
    protected string formatTime(float time)
    {
        // Truncates to whole seconds and pads minutes and seconds to two digits: 125.7 becomes
        // 125, which is 2 minutes 5 seconds and shows as 02:05. Minutes are not capped, so 6000
        // seconds shows as 100:00.
        int minute = 0;
        int second = 0;
        StringBuilder sb = new StringBuilder();
        int ti = (int)time;


        minute = (ti / 60);
        second = ti % 60;

        sb.Append(minute > 9 ? (string.Empty + minute) : ("0" + minute));
        sb.Append(":");
        sb.Append(second > 9 ? (string.Empty + second) : ("0" + second));

        return sb.ToString();
    }

    public NSRouteController Player1
    {
        get
        {
            // The kart is looked up by name on first use and cached. A null result is not cached,
            // so a missing player is searched for again on every access.
            if (null == mPlayer1)
            {
                mPlayer1 = getPlayer("Kart_P1");
            }
            return mPlayer1;
        }
    }
    public NSRouteController Player2
    {
        get
        {
            if (null == mPlayer2)
            {
                mPlayer2 = getPlayer("Kart_P2");
            }
            return mPlayer2;
        }
    }

    protected void onSkip()
    {
        setStatus(J_Status.Driving);
    }

    #region Private Function
    /// <summary>
    /// 设置速度比率
    /// </summary>
    private void setSpeedScale()
    {
        // Speed scaling is skipped in two-player mode. Otherwise each non-player kart's speed
        // scale follows player 1's distance.
        if (KartGameManager.sMode == KartGameManager.Mode_P2)
        {
            return;
        }
        foreach (NSRouteController kart in mKarts)
        {
            if (Player1 == kart || Player2 == kart) continue;
            kart.setSpeedScale(Player1.Distance);
        }
    }

    private NSRouteController getPlayer(string name)
    {
        foreach (NSRouteController kart in mKarts)
        {
            // A match needs both the player flag and an exact name; the method returns null when
            // no kart qualifies.
            if (kart.IsPlayer && kart.name.Equals(name))
            {
                return kart;
            }
        }
        return null;
    }

    //红绿灯是否从亮灯转为灭灯（即开始）
    private void trafficTurnOff(UITrafficLights.Tf_Type type)
    {
        // The state advances only on the On type; other traffic-light types are ignored.
        if (type == UITrafficLights.Tf_Type.On)
        {
            setStatus(mNextStatus);
        }
    }
    #endregion
}
