/*
 * Sets up and runs one race scene from static settings written before the scene loads: mode, kart
 * charts, world, track, difficulty, schedule and AI count. Awake publishes the instance,
 * initializes input, and mutes sound until the end of the first frame. It then starts the world's
 * music, switches on the chosen track's object groups, spawns player and AI karts at that track's
 * start line, and builds a Judger for the resulting mode. Start hooks traffic-light changes to the
 * pause UI, and OnDestroy unhooks them. Each frame, Update polls the pause key, advances the
 * judger while unpaused, and once the race finishes shows statistics a single time and records
 * achievements on a win. AfterCameraWalked closes the intro camera flight and enables following
 * cameras, split side by side for two players.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class KartGameManager : MonoBehaviour
{
    // Game mode.
    public const int Mode_P1 = 0;
    /// <summary>
    /// Compared against sMode; Mode_P2 adds a second kart, camera, item slot and split screen, and
    /// disables achievements.
    /// </summary>
    public const int Mode_P2 = 1;
    // track difficulty.
    public const int Difficulty_Easy = 0;
    public const int Difficulty_Normal = 1;
    /// <summary>
    /// Selects which AI attribute array initCars uses; any other value falls back to the easy set.
    /// </summary>
    public const int Difficulty_Hard = 2;
    // player kart names.
    public const string Kart_P1 = "Kart_P1";
    public const string Kart_P2 = "Kart_P2";

    // data defined
    public static int sMode;
    /// <summary>
    /// When null, createPlayer builds a default chart from the first prefab of each kind, and
    /// checkAchievements skips the role achievement.
    /// </summary>
    public static KartChart sP1Chart;
    public static KartChart sP2Chart;
    /// <summary>
    /// World 0 or 1 picks the background music; world 1 also adds snowflakes, and the value is part
    /// of the intro camera clip name.
    /// </summary>
    public static int sWorld;
    /// <summary>
    /// Values 0, 1 and 2 select a track in Awake; the value also indexes m_Golds, m_Bubbles and
    /// m_Clocks, so those arrays are ordered by track.
    /// </summary>
    public static int sTrackId = -1;
    public static int sTrackDifficulty;
    /// <summary>
    /// Passed unchanged to JudgeManager when creating the judger and to the track achievement.
    /// </summary>
    public static int sSchedule;
    // check out is challenge or paradise
    public static bool sChallenge;
    // the AI count
    public static int sAICount;

    /// <summary>
    /// Assigned first in Awake; TimeJudger.initDelegate reads the kart list through it.
    /// </summary>
    public static KartGameManager sInstance;
    // when Game Pause.
    public static bool sGamePause;

    // Track 1
    public GameObject[] m_Track1Objects;
    // Track 2
    public GameObject[] m_Track2Objects;
    // Track 3
    public GameObject[] m_Track3Objects;

    // Track(1 and 2)
    public GameObject[] m_Track1And2Objects;
    // Track(1 and 3)
    public GameObject[] m_Track1And3Objects;
    // Track(2 and 3)
    public GameObject[] m_Track2And3Objects;
    /// <summary>
    /// Each start line places the already spawned karts when initCars calls Arrange at the end.
    /// </summary>
    public StartLine m_Track1StartLine;
    public StartLine m_Track2StartLine;
    public StartLine m_Track3StartLine;

    // tips bubbles
    public GameObject[] m_Bubbles;
    // gold mode use
    public GameObject[] m_Golds;
    // time mode use.
    public GameObject[] m_Clocks;

    // Kart prefab.
    public GameObject m_PlayerKartPrefab;
    public GameObject m_AIKartPrefab;
    // Route manager.
    public NSRouteManager m_RouteManager;
    // Main Camera
    public CameraController m_CameraP1;
    public CameraController m_CameraP2;
    // smoke timer
    public DisableAfterSeconds m_SmokeMaskP1;
    public DisableAfterSeconds m_SmokeMaskP2;

    // Item UI.
    public ItemUIContainer m_ItemUIContainerP1;
    public ItemUIContainer m_ItemUIContainerP2;
    // water mask.
    public UITexture m_UIWaterMaskP1;
    public UITexture m_UIWaterMaskP2;
    // UI parent role.
    public Transform m_UIPanel;
    // when skill get, the hint of rocket and shield.
    public FistRocketHintEffect m_FistRocketHintEffectPrefab;
    public BlackMask m_BlackMask;
    // UI Intro.
    public UIIntro m_UiIntro;
    // UI Traffic Lights.
    public UITrafficLights m_TrafficLights;
    public UIGamePause m_UiGamePause;
    // wrongway hint.
    public UIWrongWayHint soloWrongWayHint;
    public UIWrongWayHint doubleWrongWayHint;

    // the karts
    private List<NSRouteController> mKarts;
    // Judger reference
    private Judger mJudger;
    // UI of the Pause hint.
    public UIPauseRefer txtPauseRefer;
    // Modes UI ref.
    public UIModeRefs m_ModeRefs;
    // statistics
    public UIStatistics mStatistics;

    // adjust air screen for complement camera probity.
    public static Transform useCamera;
    // Music Volume
    public float m_MusicVolume = 0.3f;
    /// <summary>
    /// Handed to AudioManager in Awake, and the world music clips are read from it.
    /// </summary>
    public AudioReference m_AudioReference;

    // Use this for initialization
    void Awake()
    {
        sInstance = this;
        // Player one's camera is always the default reference, including in two-player mode.
        useCamera = m_CameraP1.transform;
        // init the game input
        InputConfig.Init();
        // init sound
        AudioManager.sInstance.mAudioReference = m_AudioReference;
        AudioManager.sInstance.Toggle = true;
        // The current mute state is saved, sound is forced off, and TurnOnInGameSound restores the
        // saved state at the end of this frame, so sounds during setup stay silent.
        bool prevSoundMute = AudioManager.MuteSound;
        AudioManager.MuteSound = true;
        StartCoroutine(TurnOnInGameSound(prevSoundMute));
        // Worlds other than 0 and 1 start no music here.
        switch (sWorld)
        {
            case 0:
                AudioManager.sInstance.PlayBGM(m_AudioReference.music_bombitkart_world1, m_MusicVolume);
                break;
            case 1:
                AudioManager.sInstance.PlayBGM(m_AudioReference.music_bombitkart_world2, m_MusicVolume);
                break;
        }
        // load track
        switch (sTrackId)
        {
            case 0:
                // track 1
                foreach (GameObject go in m_Track1Objects)
                {
                    go.SetActive(true);
                }
                foreach (GameObject go in m_Track2Objects)
                {
                    go.SetActive(false);
                }
                foreach (GameObject go in m_Track3Objects)
                {
                    go.SetActive(false);
                }
                foreach (GameObject go in m_Track1And2Objects)
                {
                    go.SetActive(true);
                }
                foreach (GameObject go in m_Track1And3Objects)
                {
                    go.SetActive(true);
                }
                foreach (GameObject go in m_Track2And3Objects)
                {
                    go.SetActive(false);
                }
                initCars(m_Track1StartLine);
                break;
            case 1:
                // track 2
                foreach (GameObject go in m_Track1Objects)
                {
                    go.SetActive(false);
                }
                foreach (GameObject go in m_Track2Objects)
                {
                    go.SetActive(true);
                }
                foreach (GameObject go in m_Track3Objects)
                {
                    go.SetActive(false);
                }
                foreach (GameObject go in m_Track1And2Objects)
                {
                    go.SetActive(true);
                }
                foreach (GameObject go in m_Track1And3Objects)
                {
                    go.SetActive(false);
                }
                foreach (GameObject go in m_Track2And3Objects)
                {
                    go.SetActive(true);
                }
                initCars(m_Track2StartLine);
                break;
            case 2:
                // track 3
                foreach (GameObject go in m_Track1Objects)
                {
                    go.SetActive(false);
                }
                foreach (GameObject go in m_Track2Objects)
                {
                    go.SetActive(false);
                }
                foreach (GameObject go in m_Track3Objects)
                {
                    go.SetActive(true);
                }
                foreach (GameObject go in m_Track1And2Objects)
                {
                    go.SetActive(false);
                }
                foreach (GameObject go in m_Track1And3Objects)
                {
                    go.SetActive(true);
                }
                foreach (GameObject go in m_Track2And3Objects)
                {
                    go.SetActive(true);
                }
                initCars(m_Track3StartLine);
                break;
        }
        // Must follow initCars, because the judger receives mKarts.
        createJudger();
        // The black mask stays up through the intro until AfterCameraWalked hides it.
        m_BlackMask.gameObject.SetActive(true);
    }

    /// <summary>
    /// Start this instance.
    /// </summary>
    void Start()
    {
        // Subscribed here and removed in OnDestroy, so the pause UI's handler is attached exactly
        // while this manager lives.
        initEvents();
        txtPauseRefer.setPauseKeyHint();
    }

    /// <summary>
    /// Raises the destroy event.
    /// 
    /// make sure never be invoked when Object not destroyed.
    /// </summary>
    void OnDestroy()
    {
        removeEvents();
        AudioManager.sInstance.Toggle = false;
    }

    /// <summary>
    /// Update this instance.
    /// </summary>
    void Update()
    {
        bool gameFinished = false;
        bool gameWin = false;
        NSRouteController winner = null;
        // Finish is queried before the pause check; for TimeJudger this call also marks karts
        // finished, so it runs even while paused.
        gameFinished = mJudger.isFinish();

        #region Pause
        // handle Pause.
        switch (sMode)
        {
            case Mode_P1:
                if (Input.GetKeyDown(InputConfig.sGlobalSoloInputConfig.mPause))
                {
                    if (m_UiGamePause.gameObject.activeSelf)
                    {
                        m_UiGamePause.hide();
                    }
                    else
                    {
                        m_UiGamePause.show();
                    }
                }
                break;
            case Mode_P2:
                if (Input.GetKeyDown(InputConfig.sGlobalDoubleInputConfig.mPause))
                {
                    if (m_UiGamePause.gameObject.activeSelf)
                    {
                        m_UiGamePause.hide();
                    }
                    else
                    {
                        m_UiGamePause.show();
                    }
                }
                break;
        }
        #endregion
        if (sGamePause)
        {
            return;
        }
        if (!gameFinished)
        {
            mJudger.update();
        }
        // if done.
        if (gameFinished)
        {
            gameWin = mJudger.isWin();
            // IsVisible acts as a once-only guard, so statistics, the Finish status and
            // achievements run on the first finished frame only.
            if (!mStatistics.IsVisible)
            {
                winner = mJudger.winner();
                mStatistics.show(gameWin, winner);
                mJudger.setStatus(Judger.J_Status.Finish);
                if (gameWin)
                {
                    // Achievements are checked only on a win.
                    checkAchievements();
                }
            }
        }
    }

    public void OnApplicationPause(bool pause)
    {
        Debug.Log("@@ SYSTEM LOG @@ OnApplicationPause @@ " + pause);
    }

    public void OnApplicationFocus(bool focus)
    {
        Debug.Log("@@ SYSTEM LOG @@ OnApplicationFocus @@ " + focus);
        if(!focus)
        {
            // Losing focus opens the pause menu without its usual transition; regaining focus does
            // not close it.
            m_UiGamePause.showImmediately();
        }
    }

    /// <summary>
    /// Karts from outside.
    /// </summary>
    /// <value>The karts.</value>
    public List<NSRouteController> Karts
    {
        // The list is ordered with player karts first and AI after; NSMapManager and TimeJudger
        // iterate it.
        get { return mKarts; }
    }

    /// <summary>
    /// Gets the kart.
    /// </summary>
    /// <value>The kart.</value>
    public int KartCount
    {
        get { return mKarts.Count; }
    }

    #region Init Route.
    /// <summary>
    /// Inits the cars.
    /// </summary>
    /// <param name="startline">Startline.</param>
    private void initCars(StartLine startline)
    {
        GameObject player1 = null;
        GameObject player2 = null;
        NSRouteController route = null;
        KartInput kinput1 = null;
        KartInput kinput2 = null;
        UIWrongWayHint wrongWayHint = null;
        // temp role list.
        List<int> rndRoles = null;
        // the role index.
        int ri = 0;
        
        // temp role list.
        rndRoles = new List<int>();
        // for each of roles.
        ri = 0;
        // rndRoles starts with every role index; player roles are removed below so AI karts draw
        // distinct roles. For example, with 6 roles and player one on role 2, AI karts pick from
        // {0,1,3,4,5}.
        for (; ri < AssetsHelper.Instance.KtComponents.referRoles.Length; ri++)
        {
            rndRoles.Add(ri);
        }
        // init kart list.
        mKarts = new List<NSRouteController>();

        // Single-player mode uses the solo wrong-way hint; any other mode uses the two-player one.
        if (sMode == KartGameManager.Mode_P1)
        {
            wrongWayHint = soloWrongWayHint;
        }
        else
        {
            wrongWayHint = doubleWrongWayHint;
        }
        wrongWayHint.gameObject.SetActive(true);

        // player one
        player1 = createPlayer(sP1Chart, Kart_P1);
        player1.SetActive(true);
        m_CameraP1.target = player1.GetComponent<KartControl>();
        kinput1 = player1.GetComponent<KartInput>();
        kinput1.mFollowedCamera = m_CameraP1;
        kinput1.mItemSlot = m_ItemUIContainerP1;
        kinput1.mSmokeMask = m_SmokeMaskP1;
        // Single-player input config, falling back to the default when none is saved.
        kinput1.mInputConfig = InputConfig.sPlayerInputConfig == null ? InputConfig.sDefPlayerInputConfig : InputConfig.sPlayerInputConfig;
        // The follow camera stays disabled while its intro animation flies the track;
        // AfterCameraWalked enables it again.
        m_CameraP1.enabled = false;
        m_CameraP1.mBelowWaterEffect = m_CameraP1.GetComponent<BelowWaterEffect>();
        m_CameraP1.mBelowWaterEffect.enabled = false;
        // The clip name is "CW" plus two-digit world+1 and track+1; for example, world 1 and track
        // 2 give "CW0203".
        m_CameraP1.animation.Play("CW" + String.Format("{0:D2}{1:D2}", sWorld + 1, sTrackId + 1));
        route = player1.GetComponent<NSRouteController>();
        ri = Array.IndexOf(AssetsHelper.Instance.KtComponents.referRoles, route.RoleChart.role);
        // If the role is not in referRoles, IndexOf gives -1 and Remove changes nothing.
        rndRoles.Remove(ri);
        mKarts.Add(route);
        // Player one is always mKarts[0], and player two is mKarts[1] in two-player mode.
        wrongWayHint.p1WrongWayHint.kart = mKarts[0];

        // player two
        if (sMode == KartGameManager.Mode_P2)
        {
            player2 = createPlayer(sP2Chart, Kart_P2);
            player2.SetActive(true);
            m_CameraP2.target = player2.GetComponent<KartControl>();
            kinput2 = player2.GetComponent<KartInput>();
            kinput2.mFollowedCamera = m_CameraP2;
            kinput2.mItemSlot = m_ItemUIContainerP2;
            kinput2.mSmokeMask = m_SmokeMaskP2;
            // In two-player mode, player one's config set above is replaced by the
            // player-one-of-two config.
            kinput1.mInputConfig = InputConfig.sPlayer1InputConfig == null ? InputConfig.sDefPlayer1InputConfig : InputConfig.sPlayer1InputConfig;
            kinput2.mInputConfig = InputConfig.sPlayer2InputConfig == null ? InputConfig.sDefPlayer2InputConfig : InputConfig.sPlayer2InputConfig;
            m_ItemUIContainerP2.gameObject.SetActive(true);
            route = player2.GetComponent<NSRouteController>();
            ri = Array.IndexOf(AssetsHelper.Instance.KtComponents.referRoles, route.RoleChart.role);
            rndRoles.Remove(ri);
            mKarts.Add(route);
            wrongWayHint.p2WrongWayHint.kart = mKarts[1];
        }

        AIAttributes[] attributes = null;

        switch (sTrackDifficulty)
        {
            case Difficulty_Easy:
                attributes = AssetsHelper.Instance.ModeDefs.easyAIAttributes;
                break;
            case Difficulty_Normal:
                attributes = AssetsHelper.Instance.ModeDefs.normalAIAttributes;
                break;
            case Difficulty_Hard:
                attributes = AssetsHelper.Instance.ModeDefs.hardAIAttributes;
                break;
            default:
                attributes = AssetsHelper.Instance.ModeDefs.easyAIAttributes;
                break;
        }

        // This check only logs; the loop below still reads attributes[i] for every AI kart.
        if (sAICount > attributes.Length)
        {
            Debug.LogError("No enough AI Attributes setted");
        }
        // sort it.
        Array.Sort(attributes, KartAttributesInitializer.RandomAIAttributesComparer);
        
        // creating AI character
        for (int i = 0; i < sAICount; i++)
        {
            // Each createAI call removes the role it takes from rndRoles, so no two karts share a
            // role while roles remain.
            GameObject ai = createAI("AIKart_" + i, rndRoles);
            // DoAI
            KartAttributesInitializer.DoAI(ai, attributes[i]);
            // reset the name.
            NSAICar nc = ai.GetComponent<NSAICar>();
            nc.name = "AIKart_" + i;
            // Activated only after its attributes are applied; createAI warns if a kart arrives
            // already active.
            ai.SetActive(true);
            mKarts.Add(ai.GetComponent<NSRouteController>());
        }
        // Called after every kart exists so all of them get placed.
        startline.Arrange();
    }

    /// <summary>
    /// Creates the player.
    /// </summary>
    /// <returns>The player.</returns>
    /// <param name="chart">Chart.</param>
    /// <param name="name">Name.</param>
    private GameObject createPlayer(KartChart chart, string name)
    {
        // just temp initial.
        if (chart == null)
        {
            // Default chart uses index 0 of each prefab array.
            chart = new KartChart();
            chart.wheel = KartFactory.Instance.prefabWheels[0];
            chart.car = KartFactory.Instance.prefabKarts[0];
            chart.role = KartFactory.Instance.prefabRoles[0];
            chart.glider = KartFactory.Instance.prefabGliders[0];
        }
        GameObject player = null;
        if (chart != null)
        {
            player = KartFactory.Instance.createPlayerKart(chart, false);
            KartAttributesInitializer.Do(player, chart);
        }
        else
        {
            player = UnityEngine.Object.Instantiate(m_PlayerKartPrefab) as GameObject;
        }
        player.name = name;
        // initCars later reads RoleChart.role from the NSRouteController to exclude that role from
        // AI picks.
        setKartChart(player, chart);
        if (player.activeSelf)
        {
            Debug.LogWarning("Player kart is active, this may occur some problems");
        }
        return player;
    }

    /// <summary>
    /// Creates the AI.
    /// </summary>
    /// <returns>The AI.</returns>
    /// <param name="name">Name.</param>
    public static GameObject createAI(string name, List<int> rndRoles)
    {
        // temp role index.
        int ri = 0;
        GameObject ai = null;
        KartChart chart = null;
        chart = new KartChart();
        // UnityEngine.Random.Range with ints excludes the maximum, so every prefab index is
        // reachable.
        ri = UnityEngine.Random.Range(0, KartFactory.Instance.prefabWheels.Length);
        chart.wheel = KartFactory.Instance.prefabWheels[ri];
        ri = UnityEngine.Random.Range(0, KartFactory.Instance.prefabKarts.Length);
        chart.car = KartFactory.Instance.prefabKarts[ri];
        // Picks a random position in rndRoles, takes the role index stored there and removes it;
        // for example, with {0,1,3} and position 2, role 3 is used and the list becomes {0,1}. The
        // caller's list is changed.
        ri = UnityEngine.Random.Range(0, rndRoles.Count);
        ri = rndRoles[ri];
        rndRoles.Remove(ri);
        chart.role = KartFactory.Instance.prefabRoles[ri];
        ri = UnityEngine.Random.Range(0, KartFactory.Instance.prefabGliders.Length);
        chart.glider = KartFactory.Instance.prefabGliders[ri];
        ai = KartFactory.Instance.createAIKart(chart);
        ai.name = name;
        setKartChart(ai, chart);
        if (ai.activeSelf)
        {
            Debug.LogWarning("AI kart is active, this may occur some problems");
        }
        return ai;
    }

    /// <summary>
    /// Sets the kart chart.
    /// </summary>
    /// <param name="kartGo">Kart go.</param>
    /// <param name="kChart">K chart.</param>
    private static void setKartChart(GameObject kartGo, KartChart kChart)
    {
        NSRouteController route = null;
        route = kartGo.GetComponent<NSRouteController>();
        // Every kart carries its chart on its route controller.
        route.RoleChart = kChart;
    }
    #endregion

    #region Judger
    /// <summary>
    /// Gets the judger.
    /// </summary>
    /// <value>The judger.</value>
    public Judger GJudger
    {
        get { return mJudger; }
    }

    /// <summary>
    /// Get the mode.
    /// </summary>
    /// <value>The GM ode.</value>
    public ModeNameRefs.G_Def GMode
    {
        get { return mJudger.GMode; }
    }

    /// <summary>
    /// Creates the level judger. base on the world and level.
    /// </summary>
    private void createJudger()
    {
        // The concrete judger, and therefore GMode, depends on world, track, difficulty and
        // schedule.
        mJudger = JudgeManager.Instance.createJudger(sWorld, sTrackId, sTrackDifficulty, sSchedule);
        // The judger receives the same list object that this manager owns.
        mJudger.setKarts(mKarts);
        // arrange the mode gadgets.
        // turn off all the gadgets first.
        foreach (GameObject gold in m_Golds)
        {
            gold.SetActive(false);
        }
        foreach (GameObject bubble in m_Bubbles)
        {
            bubble.SetActive(false);
        }
        foreach (GameObject clock in m_Clocks)
        {
            clock.SetActive(false);
        }
        // turn on respective gadgets.
        switch (mJudger.GMode)
        {
            case ModeNameRefs.G_Def.Time:
                m_Clocks[sTrackId].SetActive(true);
                break;
            case ModeNameRefs.G_Def.Gold:
                m_Golds[sTrackId].SetActive(true);
                m_Bubbles[sTrackId].SetActive(true);
                break;
            default:
                m_Bubbles[sTrackId].SetActive(true);
                break;
        }
        // set the UI.
        mJudger.setGameUI(m_UIPanel.gameObject);
        mJudger.setIntro(m_UiIntro);
        mJudger.setTrafficLights(m_TrafficLights);
        // UIModeRefs picks the one- or two-player UI set for this mode.
        mJudger.initUIRef(m_ModeRefs.getModeRef(mJudger.GMode));
        // Boss mode also gets the traffic-light countdown length.
        if (mJudger.GMode == ModeNameRefs.G_Def.Boss)
        {
            (mJudger as BossJudger).setCountTime(m_TrafficLights.trafficTime);
        }
        // Must precede flush: TimeJudger.initDelegate adds a KartTimeMode to each kart, and its
        // flush reads Player1.mKtTimeMode.
        mJudger.initDelegate();
        mJudger.flush();
        // The status is set to Intro last, after UI, delegates and the first flush are in place.
        mJudger.setStatus(Judger.J_Status.Intro);
    }
    #endregion

    /// <summary>
    /// Inits the events.
    /// </summary>
    private void initEvents()
    {
        m_TrafficLights.evtTrafficChanged += new Action<UITrafficLights.Tf_Type>(m_UiGamePause.onTrafficChanged);
    }

    /// <summary>
    /// Removes the events.
    /// </summary>
    private void removeEvents()
    {
        // A new delegate with the same target and method compares equal, so this removes the
        // handler added in initEvents.
        m_TrafficLights.evtTrafficChanged -= new Action<UITrafficLights.Tf_Type>(m_UiGamePause.onTrafficChanged);
    }

    /// <summary>
    /// Afters the camera walked.
    /// </summary>
    public void AfterCameraWalked()
    {
        // If the walk animation is still playing, this call only stops it; camera setup runs when
        // it is called with no animation playing, while snowflakes and the mask hide run in both
        // cases.
        if (m_CameraP1.animation.isPlaying)
        {
            m_CameraP1.animation.Stop();
        }
        else
        {
            m_CameraP1.enabled = true;
            m_CameraP1.mBelowWaterEffect.enabled = true;
            m_CameraP1.mBelowWaterEffect.m_WaterMask = m_UIWaterMaskP1.gameObject;
            var camera = m_CameraP1.m_Camera.transform;
            // Clears any offset the intro animation left on the inner camera.
            camera.localPosition = Vector3.zero;
            camera.localRotation = Quaternion.identity;

            // set the follower.
            m_CameraP1.follower = new CameraFollowCommonRun();
            m_CameraP1.MoveImmediately();
            if (sMode == Mode_P2)
            {
                m_CameraP2.gameObject.SetActive(true);
                m_CameraP2.follower = new CameraFollowCommonRun();
                m_CameraP2.MoveImmediately();
                // adjust the camera rect.
                Rect rect = new Rect(0f, 0f, 0.5f, 1f);
                m_CameraP1.m_Camera.rect = rect;
                rect.x = 0.5f;
                m_CameraP2.m_Camera.rect = rect;

                m_CameraP2.CameraUpdate();
                m_CameraP2.mBelowWaterEffect = m_CameraP2.GetComponent<BelowWaterEffect>();
                m_CameraP2.mBelowWaterEffect.m_WaterMask = m_UIWaterMaskP2.gameObject;

                m_UIWaterMaskP1.pivot = UIWidget.Pivot.Right;
                m_UIWaterMaskP2.pivot = UIWidget.Pivot.Left;

                m_SmokeMaskP1.GetComponent<UISprite>().pivot = UIWidget.Pivot.Right;
            }
            m_CameraP1.CameraUpdate();
            // The intro is ended only after the cameras are following.
            mJudger.introTurnOff();
        }

        if (sWorld == 1)
        {
            // sonw start
            SnowflakeEffect.InitSnowflakeForPlayer(m_CameraP1, 15); // 15 snowflake number
            if (sMode == Mode_P2)
            {
                SnowflakeEffect.InitSnowflakeForPlayer(m_CameraP2, 16);
            }
            // sonw end
        }

        // Removes the black mask raised at the end of Awake.
        m_BlackMask.Hide();
    }

    // check achievements.
    private void checkAchievements()
    {
        int index = 0;
        // arrange achievement.
        // if death == 0.
        if (sMode != Mode_P1)
        {
            return;
        }
        // Zero player deaths grants the survival achievement.
        if (mJudger.PlayerDeaths <= 0)
        {
            AchievementManager.Instance.doneSurvivle();
        }
        AchievementManager.Instance.doneTrack(mJudger.GMode, sWorld, sTrackId, sTrackDifficulty, sSchedule);
        // if kart role.
        if (sP1Chart != null)
        {
            // player one role index.
            index = AssetsHelper.Instance.KtComponents.getRoleIndex(sP1Chart.role);
            // getRoleIndex returns -1 for an unknown role, and no role achievement is granted in
            // that case.
            if (index != -1)
            {
                 AchievementManager.Instance.doneRole(index);
            }
        }
    }

    public IEnumerator TurnOnInGameSound(bool mute)
    {
        // Waits until this frame has rendered before restoring the mute state saved in Awake.
        yield return new WaitForEndOfFrame();
        AudioManager.MuteSound = mute;
    }
}

// ui reference list

/// <summary>
/// Us mode reference.
/// </summary>
[Serializable]
public class UIModeRefs
{
    // UI reference two.
    public UIModeRefHelper m_p1UIRef;
    public UIModeRefHelper m_p2UIRef;

    /// <summary>
    /// Gets the mode ref.
    /// </summary>
    /// <returns>The mode ref.</returns>
    /// <param name="gMode">G mode.</param>
    public ModeRef getModeRef(ModeNameRefs.G_Def gMode)
    {
        // Any mode other than Mode_P1 gets the two-player UI set.
        if (KartGameManager.sMode == KartGameManager.Mode_P1)
        {
            return m_p1UIRef.getModeRef(gMode);
        }
        return m_p2UIRef.getModeRef(gMode);
    }
}
