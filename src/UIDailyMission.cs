/*
 * Daily challenge panel whose static status persists across instances. During a countdown, Update
 * shows the remaining time and enables the button only at zero. challengeClick then gathers the
 * unlocked tracks and either picks one at once or flickers random track sprites for showTime
 * before picking. The Challenge state then waits showTime more and loads car selection. In
 * Rechallenge, challengeClick sets world and track from sChallengedLv and loads immediately.
 * buttonClick slides the panel, and the arrow flips when the tween ends.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIDailyMission : UIBase
{
    public enum Mission_Status
    {
        First_Countdown,
        Challange_Interval_Countdown,
        Ruffling,
        Challenge,
        Rechallenge
    }

    /// <summary>
    /// Both durations are in seconds of real time since sLastStartTime.
    /// </summary>
    private const float First_Cooldown = 180.0f;
    private const float Challange_Interval = 600.0f;
	// 随机变换关卡的间隔
	public float ruffleRate = 0.2f;
	// 挑战展示时间
	public float showTime = 2.0f;

    /// <summary>
    /// Starts as First_Countdown, the enum default, while sLastStartTime starts at 0, so the first
    /// wait counts from application start.
    /// </summary>
    private static Mission_Status sStatus;
    public static float sLastStartTime;
    public static int sChallengedLv = -1;

    public Transform uiShowArrow;
    public UIButton btnChallenge;

    // difficult & time
    public GameObject unknowRoot;
    public UISprite spriteUnknow;
    public UILabel txtLeftTime;

    public GameObject levelRoot;
    public UISprite spriteLevel;
    public UISprite[] spriteModes;
    public UILabel txtLevelName;

    public GameObject mask;

    private float ruffleTime;

    private TweenPosition mPtTweener;

    private bool mIsHidden = true;

    private Vector3 arrowScale = Vector3.one;
    private float statusTime;

    private List<string> trackNames;

    /// <summary>
    /// Restarts the interval countdown from now and clears the chosen level.
    /// </summary>
    public static void reset()
    {
        sLastStartTime = Time.realtimeSinceStartup;
		sChallengedLv = -1;
        sStatus = Mission_Status.Challange_Interval_Countdown;
    }
    public static void reChallenge()
    {
        sStatus = Mission_Status.Rechallenge;
    }

    public void setChallengeLevel(int level)
    {
        // The level index is split as world = level / TRACKS_IN_WORLD, with the remainder as the
        // track.
        sChallengedLv = level;
        setLevelSprite();
		sStatus = Mission_Status.Rechallenge;
    }

    protected void Awake()
    {
        // base.Awake creates the listener list that UIBase needs.
        base.Awake();
        mPtTweener = GetComponent<TweenPosition>();
    }

    // Use this for initialization
    void Start()
    {
        arrowScale = uiShowArrow.localScale;
        mIsHidden = true;
        mPtTweener.onFinished = onMovingFinish;
        trackNames = new List<string>();
        configArrowScale();
        setLevelSprite();
    }

    private void OnDestroy()
    {
        mPtTweener.onFinished = null;
    }

    // Update is called once per frame
    void Update()
    {
        float leftTime = 0.0f;

        switch (sStatus)
        {
            case Mission_Status.First_Countdown:
                // Remaining time is the cooldown minus the seconds elapsed, floored at 0; for
                // example, 600 minus 450 elapsed shows 150.
                leftTime = First_Cooldown - (Time.realtimeSinceStartup - sLastStartTime);
                if (leftTime < 0.0f)
                    leftTime = 0.0f;

                txtLeftTime.text = UIDefs.formatTime(leftTime);

                if (leftTime <= 0.0f)
                {
                    if (!btnChallenge.isEnabled)
                    {
                        btnChallenge.isEnabled = true;
                    }
                }
                else
                {
                    if (btnChallenge.isEnabled)
                    {
                        btnChallenge.isEnabled = false;
                    }
                }
                break;
            case Mission_Status.Challange_Interval_Countdown:
                leftTime = Challange_Interval - (Time.realtimeSinceStartup - sLastStartTime);
                if (leftTime < 0.0f)
                    leftTime = 0.0f;

                txtLeftTime.text = UIDefs.formatTime(leftTime);

                if (leftTime <= 0.0f)
                {
                    if (!btnChallenge.isEnabled)
                    {
                        btnChallenge.isEnabled = true;
                    }
                }
                else
                {
                    if (btnChallenge.isEnabled)
                    {
                        btnChallenge.isEnabled = false;
                    }
                }
                break;
			case Mission_Status.Ruffling:
				// The sprite flickers every ruffleRate seconds, and subtracting keeps the leftover
				// time so the pace stays even; once statusTime passes showTime, the real pick is
				// made.
				ruffleTime += Time.deltaTime;
				if(ruffleTime > ruffleRate)
				{
					ruffleTime -= ruffleRate;					
					showRandomTrack();
				}
				
				statusTime += Time.deltaTime;
				if(statusTime > showTime)
				{
					statusTime = 0;
					randomTrack();
					sStatus = Mission_Status.Challenge;
				}
				break;
			case Mission_Status.Challenge:
				statusTime += Time.deltaTime;
				if(statusTime > showTime)
				{
					statusTime = 0;
					NSSelectedCarLogic.sIsChallenge = true;
					mask.SetActive(false);
                    NSSceneManager.goScene(NSSceneManager.LEVEL_NAMES.UISelectedCar);
                } 
                break;
            case Mission_Status.Rechallenge:
                break;
        }
	}

    public void buttonClick()
    {
        // mIsHidden flips immediately, but the arrow flips only in onMovingFinish.
        mPtTweener.Play(mIsHidden);
        mIsHidden = !mIsHidden;
    }

    void configArrowScale()
    {
        // The arrow's y scale is negative while the panel is hidden and positive while it is
        // shown.
        if (mIsHidden)
        {
            arrowScale.y = -Mathf.Abs(arrowScale.y);
        }
        else
        {
            arrowScale.y = Mathf.Abs(arrowScale.y);
        }

        uiShowArrow.localScale = arrowScale;
    }

    void challengeClick()
    {
        if (sStatus == Mission_Status.Rechallenge)
        {
            NSSelectedCarLogic.sIsChallenge = true;
            KartGameManager.sSchedule = 0;
            KartGameManager.sWorld = sChallengedLv / UIDefs.TRACKS_IN_WORLD;
            KartGameManager.sTrackId = sChallengedLv % UIDefs.TRACKS_IN_WORLD;
            NSSceneManager.goScene(NSSceneManager.LEVEL_NAMES.UISelectedCar);
        }
        else
        {
            setTrackNames();//装入已解锁的地图

            // With a single unlocked track, the shuffle is skipped.
            if (trackNames.Count == 1)
            {
                randomTrack();
                sStatus = Mission_Status.Challenge;
            }
            else
            {
                sStatus = Mission_Status.Ruffling;
            }

            // Runs after the status change so the placeholder gives way to the level details.
            checkChallenge();
            mask.SetActive(true);
        }
    }

    void onMovingFinish(UITweener tween)
    {
        configArrowScale();
    }

    void setTrackNames()
    {
        trackNames.Clear();
        int i = 0;
        int lv = 0;
        GameModes defs = null;

        // The unlock level is treated as the highest unlocked index inclusive: 2 loads tracks 0, 1
        // and 2.
        lv = PlayerArchives.Instance.getUnlockLevel();
        defs = AssetsHelper.Instance.ModeDefs;
        
		//这是提取出目前解锁的track名称
        for (i = 0; i <= lv; ++i)
        {
			trackNames.Add(defs.getTrackName(i));
        }
    }

    void showRandomTrack()
    {
        int index = 0;
        index = Random.Range(0, trackNames.Count);
        spriteLevel.spriteName = trackNames[index];
    }

	void randomTrack()
	{
		int count = 0;	
		count = PlayerArchives.Instance.getUnlockLevel();	
		// Range's upper bound is exclusive for ints, so count+1 includes the highest unlocked
		// level; the pick does not depend on the last flickered sprite.
		sChallengedLv = Random.Range(0, count + 1);	
		setLevelSprite();
	}

    void setLevelSprite()
    {
        int mode = 0;
        TrackDefs track = null;
        GameModes modes = null;

        checkChallenge();

		// 此处应该代表没有进行挑战
		if (KartGameManager.sTrackId < 0 || sChallengedLv < 0) {
            	return;
		}
            
        KartGameManager.sWorld = sChallengedLv / UIDefs.TRACKS_IN_WORLD;
        KartGameManager.sTrackId = sChallengedLv % UIDefs.TRACKS_IN_WORLD;

        modes = AssetsHelper.Instance.ModeDefs;
        track = modes.getTrackDefs(KartGameManager.sWorld, KartGameManager.sTrackId);
        track = AssetsHelper.Instance.ModeDefs.getTrackDefs(KartGameManager.sWorld, KartGameManager.sTrackId);
        // Recombines world and track into the same flat index as sChallengedLv.
        mode = KartGameManager.sWorld * UIDefs.TRACKS_IN_WORLD + KartGameManager.sTrackId;

        (txtLevelName as UILabelEx).LocalizationId = UIDefs.LV_NAME_IDS[mode];
        spriteLevel.spriteName = modes.getTrackName(mode);

        // Each mode sprite shows the mode at the same index in track.modes.
        for (mode = 0; mode < spriteModes.Length; ++mode)
        {
            spriteModes[mode].spriteName = modes.getModeName(track.modes[mode]);
        }
    }

    void checkChallenge()
    {
        // The placeholder shows during either countdown; otherwise the level details show.
        if (sStatus == Mission_Status.First_Countdown ||
         sStatus == Mission_Status.Challange_Interval_Countdown)
        {
            unknowRoot.SetActive(true);
            levelRoot.SetActive(false);
        }
        else
        {
            unknowRoot.SetActive(false);
            levelRoot.SetActive(true);
        }
    }

    void loadConfig()
    {

    }
}
