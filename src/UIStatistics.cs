using UnityEngine;

/// <summary>
/// 比赛统计。
/// </summary>
public class UIStatistics : MonoBehaviour {

	private enum Ts_Status
	{
		// 正常
		Normal,
		// 等待结果动画完成
		Waiting,
		// 统计
		Statistics,
	}

	/// <summary>
	/// 是否显示。
	/// </summary>
	private bool mVisible;

	public bool IsVisible
	{
		get
		{
			return mVisible;
		}
	}

	#region VarRefers 成绩条变量

	/// <summary>
	/// 胜利/失败根节点。
	/// </summary>
	public Transform rootVictory;
	public Transform rootFailure;

	/// <summary>
	/// Player1/Player2 成绩单提示。
	/// </summary>
	[System.Serializable]
	public class UIHintRefer
	{
		/// <summary>
		/// 单人成绩单。
		/// </summary>
		public UIResultHint[] soloHints;

		/// <summary>
		/// 多人成绩单。
		/// </summary>
		public UIResultHint[] doubleHints;

		/// <summary>
		/// 根据比赛模式获取成绩单。
		/// </summary>
		/// <returns>The hints.</returns>
		public UIResultHint[] getHints()
		{
			// sMode 0 is solo and anything else uses the double hints, but configHints only fills
			// Player2 when sMode is 1.
			if (KartGameManager.sMode == KartGameManager.Mode_P1)
			{
				return soloHints;
			}
			return doubleHints;
		}
	}

	public UIHintRefer hintRefer;

	/// <summary>
	/// 胜利/失败统计动画组。
	/// </summary>
	[System.Serializable]
	public class StatisticsTweenerRefer
	{
		/// <summary>
		/// 失败拉伸动画。
		/// </summary>
		public TweenScale twFailure;

		/// <summary>
		/// 单人成功拉伸动画
		/// </summary>
		public TweenScale twSoloVictory;

		/// <summary>
		/// 多人成功拉伸动画
		/// </summary>
		public TweenScale twDoubleVictory;

		/// <summary>
		/// 获取拉伸动画。
		/// </summary>
		/// <returns>The tweener.</returns>
		/// <param name="isVictory">If set to <c>true</c> is victory.</param>
		public TweenScale getTweener(bool isVictory)
		{
			if (!isVictory)
			{
				return twFailure;
			}
			if (KartGameManager.sMode == KartGameManager.Mode_P1)
			{
				return twSoloVictory;
			}
			return twDoubleVictory;
		}
	}

	public StatisticsTweenerRefer tsRefer;

	/// <summary>
	/// 奖励统计文本。
	/// </summary>
	[System.Serializable]
	public class VarRefers
	{
		/// <summary>
		/// 流程时间奖励。
		/// </summary>
		public UILabel txtTimeBonus;

		/// <summary>
		/// The text attack bonus.
		/// </summary>
		public UILabel txtAttackBonus;

		/// <summary>
		/// The reward of the challenge.
		/// </summary>
		public UILabel txtChallengeReward;
		
		/// <summary>
		/// 计算金币总得。
		/// </summary>
		public UILabel txtTotalReward;
	}

	// 奖励统计文本组。
	public VarRefers soloRefers;

	/// <summary>
	/// 比赛模式图片。
	/// </summary>
	public UISprite spriteMode;

	/// <summary>
	/// 重新挑战按钮。
	/// </summary>
	public GameObject btnRetry;

	#endregion

	private Ts_Status mStatus;

	public float waitingTime = 2.0f;

	private UIResultHint[] uiHints;

	private TweenScale mTsTweener;

	private float mUseTime;

	private VarRefers mCurVars;

	/// <summary>
	/// 统计结果总奖励。
	/// </summary>
	private int mTotalReward;

	/// <summary>
	/// 统计结果耗时奖励。
	/// </summary>
	private int mTimeBonus;

	/// <summary>
	/// 统计胜利玩家的攻击奖励。
	/// </summary>
	private int mAttackBonus;

	/// <summary>
	/// 挑战奖励。
	/// </summary>
	private int mChallengeReward;

	/// <summary>
	/// 胜利者。
	/// </summary>
	private NSRouteController mWinner;

	/// <summary>
	/// judger for survival mode
	/// </summary>
	private SurvivalJudger svlJudger;

	// Use this for initialization
	private void Start () {
		mVisible = false;
		configHints();

		// 生存模式下监听车辆销毁事件，更新对应玩家的成绩单。
		if (KartGameManager.sInstance.GMode == ModeNameRefs.G_Def.Survival)
		{
			svlJudger = KartGameManager.sInstance.GJudger as SurvivalJudger;
			// Survival updates hints as karts are destroyed, before the final result arrives;
			// OnDestroy undoes this subscription.
			svlJudger.evtDestroyKart += onPlayerDestroy;
		}
	}

	private void OnDestroy()
	{
		if (svlJudger != null)
		{
			// 解除事件注册
			svlJudger.evtDestroyKart -= onPlayerDestroy;
		}
	}

	/// <summary>
	/// Raises the destroy kart event.
	/// </summary>
	/// <param name="kart">Kart.</param>
	private void onPlayerDestroy(NSRouteController kart)
	{
		if (kart == svlJudger.Player1)
		{
			// A null winner in checkWinner shows that player's hint as the loss case.
			uiHints[0].checkWinner(null);
		}
		else if (kart == svlJudger.Player2)
		{
			uiHints[1].checkWinner(null);
		}
	}

	// Update is called once per frame
	void Update ()
	{
		switch (mStatus)
		{
		case Ts_Status.Normal:
			break;
		case Ts_Status.Waiting:
			// 计算结果等待时间
			mUseTime += Time.deltaTime;
			// Results, the reward tween and ads are delayed waitingTime seconds after show so the
			// hints can be seen first.
			if (mUseTime >= waitingTime)
			{
				mUseTime = 0f;
				doWithResults();
				// 展示广告
				showAdvertisements();
				// 进入统计状态，等待玩家按键
				mStatus = Ts_Status.Statistics;
			}
			break;
		case Ts_Status.Statistics:
			updateRoleAnim();
			break;
		default:
			break;
		}
	}

	#region 统计流程

	/// <summary>
	/// 计算奖励奖金。
	/// </summary>
	/// <param name="winner">Winner.</param>
	private void calculateRewards(NSRouteController winner)
	{
        BaseMode mode = null;
        RewardsRefs reward = null;

		mCurVars = soloRefers;

		mode = KartGameManager.sInstance.GJudger.ModeDefs;
        reward = AssetsHelper.Instance.ModeDefs.getRewardsRef(KartGameManager.sTrackDifficulty);
		// 如果用时小于预设耗时，则金币=预设耗时 - 当前耗时
		mTimeBonus = (winner.UseTime < mode.rewardTime) ? (int)(mode.rewardTime - winner.UseTime) : 0;
		// 攻击金币，玩家攻击的次数奖励。
		mAttackBonus = winner.AttackTimes * reward.perAttackCoins;
		mChallengeReward = reward.coins;

		if (NSSelectedCarLogic.sIsChallenge)
		{
			// A challenge doubles each part before the total is summed, so the total doubles too.
			mTimeBonus *= 2;
			mAttackBonus *= 2;
			mChallengeReward *= 2;
		}

		mTotalReward = mTimeBonus + mAttackBonus + mChallengeReward;

		mCurVars.txtTimeBonus.text = "" + mTimeBonus;
		mCurVars.txtAttackBonus.text = "" + mAttackBonus;
		mCurVars.txtChallengeReward.text = "" + mChallengeReward;
		mCurVars.txtTotalReward.text = "" + mTotalReward;

		// 增加金币奖励
		PlayerArchives.Instance.Coins += mTotalReward;

		// 初始化胜利者车辆
		initKart(winner);
	}
	
	#endregion

	#region Winner Kart

	public GameObject rootKartPreview;
	/// <summary>
	/// 胜利场景中的赢家小车。
	/// </summary>
	public KartMaker winnerKart;

	/// <summary>
	/// reset the kart for setted char.
	/// </summary>
	/// <param name="winner">车辆数据。</param>
	private void initKart(NSRouteController winner)
	{
		KartChart chart = winner.RoleChart;

		winnerKart.prefabWheel = chart.wheel.prefab;
		winnerKart.prefabCar = chart.car.prefab;
		winnerKart.prefabGlider = chart.glider.prefab;
		winnerKart.prefabRole = chart.role.prefab;

		winnerKart.createKart();

		// Puts the preview kart on layer 20 so only the preview camera draws it.
		winnerKart.resetLayers(20);
	}

	#endregion

	#region 动画

	#region 胜利者动画

	private float mHappyTime;

	private RoleAnimController mRoleAnim;

	/// <summary>
	/// 定时播放胜利者角色的欢呼动画。
	/// </summary>
	private void updateRoleAnim()
	{
		// The cheer plays first after maxHappyTime seconds, then repeats every maxHappyTime.
		if (!mVictory)
		{
			return;
		}
		// 累加时间
		mHappyTime += Time.deltaTime;
		// 计算动画
		if (mHappyTime >= maxHappyTime)
		{
			mHappyTime = 0f;
			if (null == mRoleAnim)
			{
				mRoleAnim = winnerKart.GetComponent<RoleAnimController>();
			}
			// 播放欢呼动画
			mRoleAnim.playAnim(RoleAnimController.Role_Anims.happy);
		}
	}

	#endregion

	public float maxHappyTime = 3.0f;

	#endregion

	/// <summary>
	/// 显示玩家的成绩提示。
	/// </summary>
	/// <param name="player">玩家索引。</param>
	/// <param name="winner">胜利者。</param>
	public void showHint(int player, NSRouteController winner)
	{
		// player indexes uiHints, so 1 is valid only when the double hints are in use.
		uiHints[player].checkWinner(winner);
	}

	private bool mVictory;

	/// <summary>
	/// 显示统计界面。
	/// </summary>
	/// <param name="isVictory">Is victory.</param>
	/// <param name="winner">Winner.</param>
	public void show(bool isVictory, NSRouteController winner)
	{
		mVisible = true;
		mVictory = isVictory;

		if (mVictory)
		{
			// 设置模式名称图片
			spriteMode.spriteName = AssetsHelper.Instance.ModeDefs.getModeName(KartGameManager.sInstance.GMode);
			// 计算得奖
			calculateRewards(winner);
			// 挑战模式不显示重新挑战按钮
			btnRetry.SetActive(!NSSelectedCarLogic.sIsChallenge);
		}

		foreach (UIResultHint hint in uiHints) {
			hint.checkWinner(winner);
		}

		mTsTweener = tsRefer.getTweener(mVictory);

		// 计算参数
		mUseTime = 0f;
		// 记录状态
		mStatus = Ts_Status.Waiting;

		// 播放背景音乐
		if (mVictory)
		{
			AudioManager.sInstance.PlayBGM(musicVictory);
		}
		else
		{
			AudioManager.sInstance.PlayBGM(musicFailure);
		}
	}

	/// <summary>
	/// 配置成绩单。
	/// </summary>
	private void configHints()
	{
		uiHints = hintRefer.getHints();
		uiHints[0].kart = KartGameManager.sInstance.GJudger.Player1;
		// 双人赛才设置玩家Car2
		if (KartGameManager.sMode == KartGameManager.Mode_P2)
		{
			uiHints[1].kart = KartGameManager.sInstance.GJudger.Player2;
		}
	}

	/// <summary>
	/// 处理统计结果。
	/// </summary>
	private void doWithResults()
	{
		if (mVictory)
		{
			foreach (UIResultHint hint in uiHints)
			{
				hint.hide();
			}
		}
		// 播放统计动画
		mTsTweener.gameObject.SetActive(true);
		// The scale is reset to from before playing so a second show replays the stretch from the
		// start.
		mTsTweener.cachedTransform.localScale = mTsTweener.from;
		mTsTweener.Play(true);

		// 胜利时显示车辆
		if (mVictory) {
			rootKartPreview.SetActive (true);
		}
	}

	#region 广告动画

	/// <summary>
	/// 显示广告。
	/// </summary>
	private void showAdvertisements()
	{
		// 非胜利时不显示
		if (!mVictory)
		{
			return;
		}
		adAction.show();
	}

	#endregion

	#region 按键响应处理

	public UIAdAction adAction;

	public AudioClip musicVictory;
	public AudioClip musicFailure;

	/// <summary>
	/// 继续按钮响应。
	/// </summary>
	private void onContinue()
	{
		doContinue();
	}

	/// <summary>
	/// 重试按钮响应。
	/// </summary>
	private void onRetry()
	{
		doRetry();
	}

	/// <summary>
	/// 跳转至下一场比赛或下一赛区。
	/// </summary>
	private void doContinue()
	{
		int world = 0;
		int track = 0;
		// Three races per schedule: 0 and 1 move on to the next race, and 2 ends the cup.
		if (KartGameManager.sSchedule < 2)
		{
			// 赛程未满就加载下一场比赛
			KartGameManager.sSchedule ++;
			if (KartGameManager.sWorld == 0)
			{
				// Only worlds 0 and 1 have scenes; any other value leaves UILoading.nextScene as
				// it was.
				UILoading.nextScene = NSSceneManager.LEVEL_NAMES.World1;
			}
			else if (KartGameManager.sWorld == 1)
			{
				UILoading.nextScene = NSSceneManager.LEVEL_NAMES.World2;
			}
			NSSceneManager.goScene(NSSceneManager.LEVEL_NAMES.UILoading);
		}
		else
		{
			// 如果是本区最后一条赛道则换区
			if (KartGameManager.sTrackId >= 2)
			{
				world = KartGameManager.sWorld + 1;
				track = 0;
			}
			else
			{
				world = KartGameManager.sWorld;
				track = KartGameManager.sTrackId + 1;
			}

			// 赛程结束后保存解锁关卡 (a track that exists, never below the unlock already saved)
			if (world < 2 && world * UIDefs.TRACKS_IN_WORLD + track > PlayerArchives.Instance.getUnlockLevel())
			{
				PlayerArchives.Instance.saveUnlockLevel(world, track);
			}

			// 跳至过关场景（否则就是跳到选区场景）
			if (world >= 2)
			{
				NSSceneManager.goScene(NSSceneManager.LEVEL_NAMES.UIClearance);
			}
			else
			{
				KartGameManager.sWorld = world;
				KartGameManager.sTrackId = track;
				// 跳转到选区场景。
				NSSceneManager.goScene(NSSceneManager.LEVEL_NAMES.UISelectedCup);
			}
		}
	}

	private void doRetry()
	{
		if (KartGameManager.sWorld == 0)
		{
			UILoading.nextScene = NSSceneManager.LEVEL_NAMES.World1;
		}
		else if (KartGameManager.sWorld == 1)
		{
			UILoading.nextScene = NSSceneManager.LEVEL_NAMES.World2;
		}

		NSSceneManager.goScene(NSSceneManager.LEVEL_NAMES.UILoading);
	}

	#endregion
	private void onQuit()
	{
		NSSceneManager.goScene(NSSceneManager.LEVEL_NAMES.UIMainMenu);
	}
}
