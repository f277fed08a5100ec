/*
 * Drives the kart-selection screen. It keeps one KartChart per player, and whenever a selector
 * changes a part it rebuilds the previewed kart and its three stat gears. A small per-frame state
 * machine runs in Update: Start enters Init, which becomes Select on the next frame. Confirming a
 * choice or switching player enters Show, which plays a role animation and a turn for showTime
 * seconds and ignores clicks. Show then moves to the queued state: Changed refreshes the selectors
 * and the preview, and Game copies the charts into KartGameManager and loads the track. Every
 * frame also scales the glider mesh according to the kart's yaw.
 */
using UnityEngine;
using System.Collections.Generic;
public class NSSelectedCarLogic : MonoBehaviour {
	enum Part{
		Wheel,
		Kart,
		Role,
		Glider
    }
    enum G_Status {
        None,
        Expand,
        Shrink,
    }
    /// <summary>
    /// Screen states read by Update. When its timer ends, Show hands over to whatever state is
    /// stored in mNextStatus.
    /// </summary>
    enum Sel_Status{
		None,
		Init,
		Select,
		Show,
		Changed,
		Game
    }
    public UIPropGear speedGear;
	public UIPropGear steerGear;
	public UIPropGear powerGear;
	public UILabel txtBuyHint;
	public UIButton btnGo;
	public UIButton btnBack;
	
	public KartMaker kart;
	public  UICheckboxEx[] gameModes;
	
	/// <summary>
	/// Last selector indices. The setters keep them in range, and setIcons re-syncs them from the
	/// current chart.
	/// </summary>
	private int mWheelIdx;
	private int mCarIdx;
	private int mRoleIdx;
	private int mGliderIdx;
	private int mTexIdx;
	/// <summary>
	/// One chart per player: index 0 is player one and index 1 is player two. mCurChart is the
	/// chart the selectors edit.
	/// </summary>
	private List<KartChart> mCharts ;
	private KartChart mCurChart;
	
	public UISelector selRole;
	public UISelector selKart;
	public UISelector selWheel;
	public UISelector selGlider;
	
	// Balance coins.
	public UILabel txtCoins;
	// BGM
	public AudioClip musicBackground;
	
	private float mUseTime;
	private RoleAnimController mAnimRole;
    private UIAutoRotate mAnimRotate;
    /// <summary>
    /// Glider scaling phase used by fixedGliderScale; it starts in Expand.
    /// </summary>
    private G_Status gStatus = G_Status.Expand;
    private Sel_Status mStatus = Sel_Status.None;
    private Sel_Status mNextStatus = Sel_Status.None;

    /// <summary>
    /// gliderScaleDump is the largest distance per second that the glider scale vector moves toward
    /// its target. showTime, showAngle and accSpeed shape the Show animation.
    /// </summary>
    public float gliderScaleDump = 2f;
    public float showTime = 2f;
    public float showAngle = 150f;
    public float accSpeed = 200f;

    protected void Awake() {
        mCharts = new List<KartChart>();
    }

    /// <summary>
    /// Set by other screens. When true, Back goes to the main menu after
    /// UIDailyMission.reChallenge, and starting a race calls UIDailyMission.reset.
    /// </summary>
    public static bool sIsChallenge = false;
    // Use this for initialization
    private void Start() {
        updateCoins();
        initKart();
        // Status to Init.
        mStatus = Sel_Status.Init;
        // Play BackGround music.
        AudioManager.sInstance.PlayBGM(musicBackground);
    }

    /// <summary>
    /// Builds player one's chart from element 0 of each part array. In two-player mode it also
    /// builds a second chart with role 1, so the two players start with different roles. It then
    /// wires the mode checkboxes and builds the preview from player one.
    /// </summary>
    private void initKart() {
        KartChart first = null;
        mCharts.Clear();
		
        first = new KartChart();
        randomChart(first);
        mCharts.Add(first);
        // If the mode is DUAL.
        if (KartGameManager.sMode == KartGameManager.Mode_P2) {
            first = new KartChart();
            randomChart(first);
            first.setRole(KartFactory.Instance.prefabRoles[1], true);
            mCharts.Add(first);
        }

        mCurChart = mCharts[0];

        setModeCallback();

        createKart();
    }

    /// <summary>
    /// Changed and Game each last a single frame, because playerChanged moves to Select and
    /// startGame moves to None.
    /// </summary>
    private void Update() {
        switch (mStatus){
		case Sel_Status.Init:
            mStatus = Sel_Status.Select;
			break;
		case Sel_Status.Select:
			break;
		case Sel_Status.Show:
			mUseTime += Time.deltaTime;
			if(mUseTime >= showTime){
                // End the show time.
                endShowTime();
            }
			break;
		case Sel_Status.Changed:
			playerChanged();
			break;
		case Sel_Status.Game:
			startGame();
			break;
		default:
			break;
		}

        fixedGliderScale();
    }

    /// <summary>
    /// Any button other than Back confirms the choice. It calls showOwnedParts on the current
    /// chart, rebuilds the preview and plays the Show animation, which ends in Game and starts the
    /// race. Clicks during Show are dropped, and a confirm while already in Game is ignored.
    /// </summary>
    public void buttonClick(GameObject go) {
        // Show all the infos , we do not allow user click buttons.
        if (mStatus == Sel_Status.Show) {
            return;
        }
		
		if(go == btnBack.gameObject){
            if (sIsChallenge) {
                UIDailyMission.reChallenge();
                NSSceneManager.goScene(NSSceneManager.LEVEL_NAMES.UIMainMenu);
            } else {
                NSSceneManager.goScene(NSSceneManager.LEVEL_NAMES.UISelectedCup);
            }
            return;
		}
		if(mStatus != Sel_Status.Game){
			mCurChart.showOwnedParts();
			createKart();
			onShowTime(Sel_Status.Game);
		}
	}

    /// <summary>
    /// Selector callback. It wraps the index into the wheel array, so with 5 wheels an index of 7
    /// becomes 2. It then stores the wheel and its owned flag in the current chart and rebuilds the
    /// preview. It does nothing while the kart or KartFactory.Instance is missing.
    /// </summary>
    public void setWheel(int number, bool owned) {
        if (!IsChangedValid) {
            return;
        }
		mWheelIdx = number;
		
		if(mWheelIdx >= KartFactory.Instance.prefabWheels.Length){
			mWheelIdx = mWheelIdx % KartFactory.Instance.prefabWheels.Length; 
		}
		
		mCurChart.setWheel(KartFactory.Instance.prefabWheels[mWheelIdx], owned);
		createKart();
	}
	
	/// <summary>
	/// Same as setWheel, applied to the kart body array.
	/// </summary>
	public void setKart(int number, bool owned) {
        if (!IsChangedValid) {
            return;
        }
        mCarIdx = number;
		
		if(mCarIdx >= KartFactory.Instance.prefabKarts.Length) {
			mCarIdx = mCarIdx % KartFactory.Instance.prefabKarts.Length; 
		}
		
		mCurChart.setCar(KartFactory.Instance.prefabKarts[mCarIdx], owned);
		createKart();
	}

    /// <summary>
    /// Same as setWheel, applied to the glider array.
    /// </summary>
    public void setGlider(int number, bool owned) {
        if (!IsChangedValid) {
            return;
        }
        mGliderIdx = number;

        if (mGliderIdx >= KartFactory.Instance.prefabGliders.Length) {
            mGliderIdx = mGliderIdx % KartFactory.Instance.prefabGliders.Length;
        }
		
		mCurChart.setGlider(KartFactory.Instance.prefabGliders[mGliderIdx], owned);
		createKart();
	}
	
	/// <summary>
	/// Wraps the index like setWheel. The flag passed to the chart is false when another player's
	/// chart already holds this role.
	/// </summary>
	public void setRole(int number) {
		bool canUse = true;
        if (!IsChangedValid) {
            return;
        }
        mRoleIdx = number;

        if (mRoleIdx >= KartFactory.Instance.prefabRoles.Length){
			mRoleIdx = mRoleIdx % KartFactory.Instance.prefabRoles.Length; 
		}
		
		canUse = isRoleCanUse(mRoleIdx);
		
		mCurChart.setRole(KartFactory.Instance.prefabRoles[mRoleIdx], canUse);
		createKart();
	}

    /// <summary>
    /// Compares prefab references against every chart except the current one; with a single chart
    /// it returns true.
    /// </summary>
    private bool isRoleCanUse(int number) {
        foreach (KartChart chart in mCharts) {
            if (chart == mCurChart) {
                continue;
            }
            if (KartFactory.Instance.prefabRoles[number] == chart.role) {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// txtBuyHint has to be a UILabelEx, since the result of the as-cast is used directly.
    /// </summary>
    public void setBuyGuide(bool owned) {
        txtBuyHint.gameObject.SetActive(!owned);
        if (!owned) {
            (txtBuyHint as UILabelEx).LocalizationId = "LB_BUY_INFO";
        }
    }

    public void setMoneyHint() {
        txtBuyHint.gameObject.SetActive(true);
        (txtBuyHint as UILabelEx).LocalizationId = "LB_NO_MONEY";
    }

    /// <summary>
    /// Concatenating with string.Empty turns the integer balance into label text.
    /// </summary>
    public void updateCoins() {
        txtCoins.text = string.Empty + PlayerArchives.Instance.Coins;
    }

    /// <summary>
    /// Guards the part setters and randomChart, so they do nothing while the kart preview or the
    /// factory is absent.
    /// </summary>
    private bool IsChangedValid {
        get {
            if (null == kart || KartFactory.Instance == null) {
                return false;
            }
            return true;
        }
    }
    
    /// <summary>
    /// In single-player mode the player checkboxes are hidden; otherwise each one reports to
    /// onStateChanged.
    /// </summary>
    private void setModeCallback(){
        if (KartGameManager.sMode == KartGameManager.Mode_P1){
			// Single Mode. close the dual button.
			foreach (UICheckboxEx gameMode in gameModes){
				gameMode.gameObject.SetActive(false);
			}
		} else {
            foreach (UICheckboxEx gameMode in gameModes) {
                gameMode.onStateChanged = onStateChanged;
            }
        }
    }

    /// <summary>
    /// Mode Checkbox changed.
    /// </summary>
    /// <param name="msg"></param>
    private void onStateChanged(UICheckboxEx msg) {
        // Reacts only when a checkbox becomes checked. Box 0 selects player one's chart and box 1
        // selects player two's, creating that chart first if it is missing. An actual switch plays
        // the Show animation and ends in Changed, which re-syncs the selectors. Whichever chart is
        // current is then stored in KartGameManager.sP1Chart.
        if (!msg.IsChecked) {
            return;
        }
        // Shoud not allowed as show/init time.
        if (mStatus == Sel_Status.Show || mStatus == Sel_Status.Init) {
            return;
        }
		if(msg == gameModes[0]){
			if(mCurChart != mCharts[0]){
				mCurChart = mCharts[0];
                onShowTime(Sel_Status.Changed);
            }
		} else if(msg == gameModes[1]){
			if(mCharts.Count < 2){
				// Create a P2 chart.
				KartChart p2 = new KartChart();
				randomChart(p2);
				mCharts.Add(p2);
			}

			if(mCurChart != mCharts[1]){
				mCurChart = mCharts[1];
                onShowTime(Sel_Status.Changed);
            }
		}
		KartGameManager.sP1Chart = mCurChart;
	}
	
	// Create a random chart.
	private void randomChart(KartChart chart) {
        int idx = 0;
        if (!IsChangedValid) {
            return;
        }
		// Default part, owned.
		idx = 0;
		chart.setWheel(KartFactory.Instance.prefabWheels[idx], true);
		chart.setCar(KartFactory.Instance.prefabKarts[idx], true);
		chart.setGlider(KartFactory.Instance.prefabGliders[idx], true);
		chart.setRole(KartFactory.Instance.prefabRoles[idx], true);
	}

    /// <summary>
    /// Copies the current chart's shown parts and texture into the KartMaker. Each gear is set to
    /// the sum of the wheel, car and glider values; the role adds nothing. For example, speeds of
    /// 2, 3 and 1 give a speed gear of 6.
    /// </summary>
    private void createKart() {
        kart.prefabWheel = mCurChart.showWheel.prefab;
        kart.prefabCar = mCurChart.showCar.prefab;
        kart.prefabGlider = mCurChart.showGlider.prefab;
        kart.prefabRole = mCurChart.showRole.prefab;
        kart.carTex = mCurChart.curTex;
		
		speedGear.setGear(mCurChart.showWheel.maxSpeed + mCurChart.showCar.maxSpeed + mCurChart.showGlider.maxSpeed);
        steerGear.setGear(mCurChart.showWheel.steer + mCurChart.showCar.steer + mCurChart.showGlider.steer);
        powerGear.setGear(mCurChart.showWheel.power + mCurChart.showCar.power + mCurChart.showGlider.power);

		kart.createKart();
        kart.resetLayers(20);
    }

    /// <summary>
    /// Looks up each part of the current chart in the factory arrays and moves the stored indices
    /// and selectors there. A part missing from its array yields -1 from Array.IndexOf.
    /// </summary>
    private void setIcons() {
        int index = 0;

        // Role icon.
        index = System.Array.IndexOf(KartFactory.Instance.prefabRoles, mCurChart.role);
        mRoleIdx = index;
        selRole.setIndex(index);
		
		// Kart icon.
        index = System.Array.IndexOf(KartFactory.Instance.prefabKarts, mCurChart.car);
        mCarIdx = index;
        selKart.setIndex(index);
		
		// Wheel icon.
        index = System.Array.IndexOf(KartFactory.Instance.prefabWheels, mCurChart.wheel);
        mWheelIdx = index;
        selWheel.setIndex(index);

	    // Glider icon;
        index = System.Array.IndexOf(KartFactory.Instance.prefabGliders, mCurChart.glider);
        mGliderIdx = index;
        selGlider.setIndex(index);
    }

    #region show move
    /// <summary>
    /// Records which state follows the show and restarts the timer. It enables the role's happy
    /// animation and turns the kart to showAngle at accSpeed. Update leaves Show after showTime
    /// seconds.
    /// </summary>
    private void onShowTime(Sel_Status nStatus) {
        mUseTime = 0f;
        mNextStatus = nStatus;

        mAnimRole = kart.GetComponent<RoleAnimController>();
        mAnimRotate = kart.GetComponent<UIAutoRotate>();
        mAnimRole.enabled = true;
		mAnimRole.playAnim(RoleAnimController.Role_Anims.happy);
        mAnimRotate.moveTo(showAngle, accSpeed);
        
		mStatus = Sel_Status.Show;
    }

	
    /// <summary>
    /// End the show time.
    /// </summary>
    private void endShowTime() {
        mUseTime = 0f;

        mAnimRole.enabled = false;
        mAnimRotate.reset();
        
        txtBuyHint.gameObject.SetActive(false);

		// goto next status.
        mStatus = mNextStatus;
    }

    /// <summary>
    /// Runs after a player switch, so the selectors show the new chart's parts before editing
    /// resumes.
    /// </summary>
    private void playerChanged() {
        setIcons();
		createKart();
		// Goto Status Select.
		mStatus = Sel_Status.Select;
    }
    #endregion

    /// <summary>
    /// Starts the game.
    /// </summary>
    private void startGame() {
        KartGameManager.sP1Chart = mCharts[0];

        if (KartGameManager.sMode == KartGameManager.Mode_P2)
        {
            KartGameManager.sP2Chart = mCharts[1];
        }
		mStatus = Sel_Status.None;

        if (KartGameManager.sWorld == 0) {
            UILoading.nextScene = NSSceneManager.LEVEL_NAMES.World1;
        } else if (KartGameManager.sWorld == 1) {
            UILoading.nextScene = NSSceneManager.LEVEL_NAMES.World2;
        }

        if (sIsChallenge) {
            UIDailyMission.reset();
        }
        NSSceneManager.goScene(NSSceneManager.LEVEL_NAMES.UILoading);
    }

    /// <summary>
    /// Fixeds the glider scale.
    /// </summary>
    void fixedGliderScale() {
        Transform trans = kart.m_SkMeshGlider;
        Vector3 scale = Vector3.one;
        float curY = kart.transform.localEulerAngles.y;
        switch (gStatus) {
            case G_Status.None:
                if (curY > 0f) {
                    gStatus = G_Status.Expand;
                }

                break;
            case G_Status.Expand:
                scale = Vector3.MoveTowards(trans.localScale, Vector3.one, gliderScaleDump * Time.deltaTime);

                trans.localScale = scale;
                if (curY > 270f) {
                    gStatus = G_Status.Shrink;
                }

                break;
            case G_Status.Shrink:
                scale = Vector3.MoveTowards(trans.localScale, Vector3.zero, gliderScaleDump * Time.deltaTime);

                trans.localScale = scale;
                if (curY > 90f && curY < 180f) {
                    gStatus = G_Status.Expand;
                }

                break;
        }
    }
}
