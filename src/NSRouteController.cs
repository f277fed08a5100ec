/*
 * Tracks one kart's progress along a graph of checkpoints and runs its race state machine. Start
 * seeds a sliding window of previous, current and next Way checkpoints from
 * NSRouteManager.Instance.TrackCheckPoint. OnTriggerEnter moves that window forward or back as
 * checkpoint colliders are crossed, and updateDistance projects the kart onto the current segment
 * to get a total race distance. changeStatus maps Judger phases onto the private K_Status values,
 * and Update accumulates time and distance only while Idle or Driving. Respawns come from
 * turnover, the reset key or an auto-driving timeout; they either teleport at once or go through
 * the camera fade, whose callbacks move the kart and then restore its status.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using static Items;

/// <summary>
/// Route controller.
/// Checkpoints must have collider.
/// Layer of checkpoint must be 30.
/// </summary>
public class NSRouteController : KartMonoBehaviour {
	public delegate void OnLapChanged();
	public OnLapChanged mReceiver = null;
	/// <summary>
	/// Raised by startRespawn only for respawns that are not manual and not auto-driving; manual
	/// resets and auto-driving timeouts do not fire it.
	/// </summary>
	public Action evtDoRespawn = null;
	
	/// <summary>
	/// Intro, Countdown, Freeze and Finish stop time and distance from accumulating. Respawn only
	/// adds time. AutoDriving bypasses every other check in Update.
	/// </summary>
	enum K_Status{
		Idle,
		Intro,
		Countdown,
		Freeze,
		Driving,
		Respawn,
		Finish,
		AutoDriving,
	} 

	int mRank = 0;
	int mLaps = 0;
	int mGold = 0;
	int mAttackTimes = 0;
	/// <summary>
	/// Total race distance, computed as laps × LapDistance + segment start distance + projection;
	/// setSpeedScale compares it between karts.
	/// </summary>
	float mDistance = 0f;
	float mTime = 0f;
	int mDeaths = 0;
	Transform theTransform = null;

	/// <summary>
	/// The last hit non-helper checkpoint, which is any crossed checkpoint and not only the
	/// expected next one; helpers are recorded separately in mLastHitHelper.
	/// </summary>
	NSCheckPoint mLastHitCkPoint = null;
	NSCheckPoint mLastHitHelper = null;
	/// <summary>
	/// mLastCkPoint, mCurCkPoint and mNextCkPoint form a window of Way checkpoints that only shifts
	/// when the next or the previous one is crossed.
	/// </summary>
	NSCheckPoint mLastCkPoint = null;
	NSCheckPoint mCurCkPoint = null;
	NSCheckPoint mNextCkPoint = null;
	/// <summary>
	/// Respawn target; it is only updated to current checkpoints that are not isUnreal.
	/// </summary>
	NSCheckPoint mRspCkPoint = null;
	/// <summary>
	/// Distance value of the checkpoint where the segment used by updateDistance starts.
	/// </summary>
	float mRouteDistance = 0f;

	KartControl mKtControl = null;
	[NonSerialized]public KartInput mKtInput = null;
	KartMaker mKtMaker = null;
	[NonSerialized]public KartTimeMode mKtTimeMode = null;
	NSAICar mAICar = null;
	K_Status mStatus = K_Status.Idle;

	public static float raySize = 20f;

	/// <summary>
	/// 检测翻车比较时间
	/// </summary>
	public float m_TurnOverResetDuration = 3f;
	
	/// <summary>
	/// 重置提示最少移动距离
	/// </summary>
	public float m_ResetHintMinDistance = 15;
	
	/// <summary>
	/// 重置提示检查的时间间隔
	/// </summary>
	public float m_ResetHintCheckInterval = 3;
	
	/// <summary>
	/// 上一次位置
	/// </summary>
	Vector3 mLastPosition = Vector3.zero;
	
	/// <summary>
	/// 检查间隔内总移动距离
	/// </summary>
	float mMovedDistance;
	/// <summary>
	/// 帧间移动距离
	/// </summary>
	float mLastFrameMovedDistance = 0;
	/// <summary>
	/// 最后检查的时间
	/// </summary>
	float mLastCheckTime = 0;
	/// <summary>
	/// 帧间移动最小距离
	/// </summary>
	float mFrameMinMoveDistance = 0;
	/// <summary>
	/// 显示提示
	/// </summary>
	bool mShowResetHint = false;

	/// <summary>
	/// When null, respawns teleport at once with no fade; it is only looked up for karts that have
	/// KartInput.
	/// </summary>
	CameraFadeEffect mCamFade = null;
	/// <summary>
	/// Status that endFadeEffect restores, so a kart that was auto-driving keeps auto-driving after
	/// a faded respawn.
	/// </summary>
	K_Status mStatusAfterFade = K_Status.Driving;
	public float minSteerAngle = 5.0f;
	public float minDriftAngle = 35.0f;
	public float timeToRespawn = 8.0f;
	/// <summary>
	/// Seconds of auto-driving since the last checkpoint trigger; OnTriggerEnter zeroes it.
	/// </summary>
	float mRspTime=0.0f;

	/// <summary>
	/// 角色数据
	/// </summary>
	KartChart mRoleChart = null;
	
	// Use this for initialization
	protected override void Awake () {
		base.Awake();
		// A missing NSAICar here is what makes IsPlayer true.
		mKtControl = GetComponent<KartControl>();
		mKtInput = GetComponent<KartInput>();
		mAICar = GetComponent<NSAICar>();
		mKtMaker = GetComponent<KartMaker>();
	}
	
	public KartChart RoleChart
	{
		get{
			return mRoleChart;
		}
		set{
			mRoleChart = value;
		}
	}
	public NSCheckPoint LastHitCheckPoint
	{
		get{
			return mLastHitCkPoint;
		}
	}
	public NSCheckPoint LastCheckPoint
	{
		get{
			return mLastCkPoint;
		}
	}
	public NSCheckPoint NextCheckPoint
	{
		get{
			return mNextCkPoint;
		}
	}
	void Start () {
		theTransform = transform;
		mLastPosition = theTransform.position;
		mMovedDistance = 0;
		mLastCheckTime = Time.time;
		// Minimum average speed in units per second. With the defaults, 15 / 3 = 5; LateUpdate
		// multiplies it by deltaTime to get a per-frame threshold.
		mFrameMinMoveDistance = m_ResetHintMinDistance / m_ResetHintCheckInterval;
		mShowResetHint = false;
		
		// getNextCheckPoint runs here while mStatus is still Idle, so it follows first branches
		// rather than random ones.
		mCurCkPoint = NSRouteManager.Instance.TrackCheckPoint;
		mLastCkPoint = getPreCheckPoint(mCurCkPoint);
		mNextCkPoint = getNextCheckPoint(mCurCkPoint);
		mRspCkPoint = mCurCkPoint;
		mLastHitCkPoint = mCurCkPoint;
		mRouteDistance = 0;

		if (null != mKtInput)
		{
			// The fade effect is looked up on the camera that KartInput follows.
			mCamFade = mKtInput.mFollowedCamera.GetComponent<CameraFadeEffect>();
			if (null != mCamFade)
			{
				mCamFade.evtFadeStateChanged+=fadeStateChanged;
			}
		}

		// Each of these subscriptions is removed in OnDestroy so the dispatcher keeps no handler
		// from a destroyed kart.
		mEventDispatcher.evtOnGetGold+=onGetGold;
		mEventDispatcher.evtOnDrift+=onDrift;
		mEventDispatcher.evtOnGlide+=onGlide;
		mEventDispatcher.evtOnFlowerJump+=onFlowerJump;
		mEventDispatcher.evtOnMagicCarpet+=onMagicCarpet;
		mEventDispatcher.evtOnItemHitEnemies+=onItemHitEnemies;
	}
	void OnDestroy()
	{
		if (null != mCamFade)
		{
			mCamFade.evtFadeStateChanged-=fadeStateChanged;
		}
		mEventDispatcher.evtOnGetGold-=onGetGold;
		mEventDispatcher.evtOnDrift-=onDrift;
		mEventDispatcher.evtOnGlide-=onGlide;
		mEventDispatcher.evtOnFlowerJump-=onFlowerJump;
		mEventDispatcher.evtOnMagicCarpet-=onMagicCarpet;
		mEventDispatcher.evtOnItemHitEnemies-=onItemHitEnemies;
	}
	
	void setIntro()
	{
		mStatus = K_Status.Intro;
		mKtControl.BeginFreeze();
		if (null != mAICar)
		{
			mAICar.setIntro();
		}
	}
	void setCountdown()
	{
		mStatus = K_Status.Countdown;
		// In Boss mode, AI karts return before freezing, so they can move during the countdown
		// although their status reads Countdown.
		if (KartGameManager.sInstance.GMode == ModeNameRefs.G_Def.Boss && !IsPlayer)
		{
			return;
		}
		mKtControl.BeginFreeze();
		if (null != mAICar)
		{
			mAICar.setCountdown();
		}
	}
	void setWaiting()
	{
		// Only the player waits frozen; AI karts switch straight to driving.
		if (IsPlayer)
		{
			mStatus = K_Status.Freeze;
			mKtControl.BeginFreeze();
		}
		else
		{
			setDriving();
		}
	}
	void setDriving()
	{
		mStatus=K_Status.Driving;
		mKtControl.StopFreeze();
		if (null!=mAICar)
		{
			mAICar.setDriving();
			// Start-boost chance grows with difficulty. For example, difficulty 0 gives 0.1 and
			// difficulty 2 gives 0.5.
			if (UnityEngine.Random.value < KartGameManager.sTrackDifficulty * 0.2f + 0.1f)
			{
				mKtControl.GetComponent<KartEffect>().BeginBoost(mKtControl.m_MaxForwardSpeed * 0.5f, 0.5f);
			}
		}
		else if (mKtControl.getMotorScaleAim  == 1)
		{
			// The player gets the same boost only when the motor aim is exactly 1 at the moment
			// driving starts.
			mKtControl.GetComponent<KartEffect>().BeginBoost(mKtControl.m_MaxForwardSpeed * 0.5f, 0.5f);
		}
		// Restarts the reset-hint interval so the frozen time is not counted as standing still.
		mLastCheckTime = Time.time;
	}
	
	/// <summary>
	/// Finish leaves the current status unchanged; any unlisted phase falls through to driving.
	/// </summary>
	public void changeStatus(Judger.J_Status status)
	{
		switch(status)
		{
		case Judger.J_Status.Intro:
		case Judger.J_Status.Modeinfo:
			setIntro();
			break;
		case Judger.J_Status.Countdown:
			setCountdown();
			break;
		case Judger.J_Status.Waiting:
			setWaiting();
			break;
		case Judger.J_Status.Driving:
			setDriving();
			break;
		case Judger.J_Status.Finish:
			break;
		default:
			setDriving();
			break;
		}
	}
	
	void Update () {
		if (KartGameManager.sGamePause) return;
		// Checked before IsFinish, so auto-driving keeps running after the kart has finished.
		if (mStatus == K_Status.AutoDriving)
		{
			autoDriving();
			return;
		}
		if (IsFinish) return;
		switch(mStatus){
		case  K_Status.Intro :
		case  K_Status.Countdown :
			break;
		case K_Status.Idle:
		case K_Status.Driving:
			mTime+=Time.deltaTime;
			updateDistance();
			updateBattleOutrunner();
			updateFlyingOutrunner();
			updateMagicCarpetDriver();
			updateGoodCatcher();
			break;
		case K_Status.Respawn:
			mTime+=Time.deltaTime;
			break;
		case K_Status.Freeze:
			break;
		case K_Status.Finish:
			break;
		default:
			break;
		}
		// Reached in every status that gets past the early returns. The freeze check and the
		// Respawn guard in startRespawn keep a kart that is already fading from respawning twice.
		if (mKtControl.getTurnOverDuration >= m_TurnOverResetDuration && !mKtControl.isFreezing)
		{
			mKtControl.ResetTurnOverDuration();
			startRespawn();
		}
	}
	
	void LateUpdate()
	{
		// Sums the distance moved over each interval and turns the hint on if the kart moved less
		// than the minimum while the throttle aim was above 0.2. One frame faster than the minimum
		// average speed turns it off again.
		if (IsPlayer && mStatus == K_Status.Driving)
		{
			Vector3 curPosition = theTransform.position;
			mLastFrameMovedDistance = Vector3.Distance( curPosition, mLastPosition );
			mMovedDistance += mLastFrameMovedDistance;
			mLastPosition = curPosition;
			
			float curTime = Time.time;
			
			// At 60 fps with the defaults, the threshold is about 5 × 0.0167 ≈ 0.083 units per
			// frame.
			if ( mShowResetHint && mLastFrameMovedDistance  > mFrameMinMoveDistance * Time.deltaTime )
			{
				mShowResetHint = false;
			}
			if( curTime - mLastCheckTime > m_ResetHintCheckInterval)
			{
				// 移动量小于只是最小距离
				if( mMovedDistance < m_ResetHintMinDistance && Mathf.Abs( mKtControl.getMotorScaleAim ) > 0.2f )
				{
					mShowResetHint = true;
				}
				mLastCheckTime = curTime;
				mMovedDistance = 0;
			}
		}
		else
		{
			mShowResetHint = false;
		}
	}
	
	/// <summary>
	/// 是否显示重置位置提示
	/// </summary>
	
	public bool isShowResetHint
	{
		get
		{
			return mShowResetHint;
		}
	}
	
	/// <summary>
	/// Speeds up or slows AI karts relative to the player's distance. For example, with a quarter
	/// lap of 100 and a half lap of 200: 150 ahead gives 2 − 1.5 = 0.5, any gap of 100 or less
	/// (including being behind) gives 1, and more than 200 ahead gives 0.
	/// </summary>
	public void setSpeedScale(float pDistance)
	{
		float speedScale = 1;
		float DistanceFromPlayer;
		float HalfDistance;
		float QuarterDistance;
		if(IsPlayer)
			return;
		HalfDistance = NSRouteManager.Instance.HalfLapDistance;
		QuarterDistance = NSRouteManager.Instance.QuarterLapDistance;
		DistanceFromPlayer = mDistance - pDistance;
		speedScale = 1;
		if(DistanceFromPlayer > HalfDistance)
		{
			speedScale = 0;
		}
		else if(DistanceFromPlayer > QuarterDistance)
		{
			speedScale = 2.0f -DistanceFromPlayer / QuarterDistance;
		}
		
		mAICar.setSpeedScale(speedScale);
		
	}
	
	/// <summary>
	/// 设置自动开车
	/// </summary>
	public void setAutoDriving()
	{
		// Only the player can auto-drive. Input is disabled so that move() does the steering.
		if (!IsPlayer) return;
		mRspTime = 0;
		if (null!=mKtInput)
		{
			mKtInput.enabled = false;
		}
		mStatus = K_Status.AutoDriving;
		mStatusAfterFade = K_Status.AutoDriving;
		mKtControl.GoForward();
		// mStatus is already AutoDriving here, so the next checkpoint is picked randomly among the
		// branches.
		mNextCkPoint = getNextCheckPoint(mLastHitCkPoint);
	}
	/// <summary>
	/// 是否在逆向行驶
	/// </summary>
	public bool isWrongWay
	{
		// First compares the heading with the direction from the last to the next checkpoint; a
		// dot product above 0 means within 90 degrees. If that fails, each branch leaving the last
		// hit checkpoint is tried, skipping the pair that was already tested.
		get
		{
			Vector3 carDir = theTransform.forward;
			Vector3 ckDir = Vector3.forward;
			bool wrongWay = true;
			
			ckDir = mNextCkPoint.theTransform.position - mLastCkPoint.theTransform.position;
			if (Vector3.Dot(ckDir, carDir) > 0)
			{
				wrongWay = false;
			}

			if (wrongWay)
			{
				foreach(NSCheckPoint nextCkPoint in mLastHitCkPoint.nextCheckPoints)
				{
					if (nextCkPoint == mNextCkPoint && mLastHitCkPoint == mLastCkPoint)
					{
						continue; // is next checkpoint
					}
					ckDir = nextCkPoint.theTransform.position - mLastHitCkPoint.theTransform.position;
					if (Vector3.Dot(ckDir, carDir) > 0)
					{
						wrongWay = false;
						break;
					}
				}
			}
			
			return wrongWay;
		}
	}
	/// <summary>
	/// A projection of 0 or less means the kart is still behind the current checkpoint, so the
	/// previous segment is used. When the current checkpoint is the head, mLaps was already raised
	/// on crossing it, so one lap is taken off. For example, laps 2, LapDistance 1000, previous
	/// distance 950 and projection 30 give 1000 + 950 + 30 = 1980. With no laps yet, the distance
	/// stays 0.
	/// </summary>
	void updateDistance()
	{
		float curDistance = 0;
		curDistance = NSRouteHelper.getProjection(theTransform.position,
		                                                  mCurCkPoint.theTransform.position,
		                                                 mNextCkPoint.theTransform.position);
		if (0 >= curDistance)
		{
			mRouteDistance = mLastCkPoint.distance;
			curDistance = NSRouteHelper.getProjection(theTransform.position,
			                                   mLastCkPoint.theTransform.position,
			                                   mCurCkPoint.theTransform.position);
			if (mCurCkPoint.isHead)
			{
				if (mLaps > 0)
				{
					mDistance = (mLaps-1) * NSRouteManager.Instance.LapDistance + mRouteDistance + curDistance;
				}
				else
				{
					mRouteDistance = 0;
					mDistance = mLaps * NSRouteManager.Instance.LapDistance;
				}
			}
			else
			{
				mDistance = mLaps * NSRouteManager.Instance.LapDistance + mRouteDistance + curDistance;
			}
		}
		else
		{
			mRouteDistance = mCurCkPoint.distance;
			mDistance = mLaps * NSRouteManager.Instance.LapDistance + mRouteDistance + curDistance;
		}
		
		// The reset key is polled here, so manual resets only work while Idle or Driving.
		if (null != mKtInput && Input.GetKeyUp(mKtInput.mInputConfig.mReset) && !mKtControl.isFreezing)
		{
			startRespawn(true);
		}
	}
	/// <summary>
	/// Respawns the auto-driving kart if no checkpoint is touched within timeToRespawn seconds.
	/// </summary>
	void autoDriving()
	{
		move();
		mRspTime+=Time.deltaTime;
		if (mRspTime > timeToRespawn)
		{
			mRspTime = 0;
			startRespawn();
		}
	}
	void move()
	{
		Vector3 localHitPoint = Vector3.zero;
		Vector3 hitPoint = Vector3.zero;
		float targetAngle = 0;

		// Aims at the closest point on the next checkpoint's line. Atan2(x, z) of the local point
		// gives a signed yaw; for example, local (1, 0, 1) gives 45°, which is above 35 so it
		// drifts, and it sends a turn input of 45 / 5 = 9.
		hitPoint = NSRouteHelper.getClosestDotAtLine(theTransform.position, mNextCkPoint.LineStart, mNextCkPoint.LineEnd);
		localHitPoint = theTransform.InverseTransformPoint(hitPoint);
		targetAngle = Mathf.Atan2(localHitPoint.x, localHitPoint.z)*Mathf.Rad2Deg;
		
		if (Mathf.Abs(targetAngle) > minDriftAngle)
		{
			mKtControl.BeginDrift();
		}
		else
		{
			mKtControl.StopDrift();
		}

		if (Mathf.Abs(targetAngle) > minSteerAngle)
		{
			mKtControl.TurnInput(targetAngle/minSteerAngle);
		}
		else
		{
			mKtControl.StopTurn();
		}
	}
	/// <summary>
	/// Only layer-30 colliders count. Crossing the next checkpoint shifts the window forward and
	/// adds a lap at the head. Crossing the previous one shifts it back and takes off a lap at the
	/// head. Any other checkpoint only updates the last-hit fields.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.layer != 30)
		{
			return;
		}
		// Any checkpoint trigger, helper or not, restarts the auto-drive timeout.
		mRspTime = 0;
		
		NSCheckPoint theCheckPoint = other.GetComponent<NSCheckPoint>();
		if (theCheckPoint.cpType == NSCheckPoint.CP_Type.Helper)
		{
			mLastHitHelper = theCheckPoint;
		}
		else
		{
			mLastHitCkPoint = theCheckPoint;
			mLastHitHelper = null;
		}
		if (mNextCkPoint.gameObject == other.gameObject)
		{
			mLastCkPoint = mCurCkPoint;
			mCurCkPoint = mNextCkPoint;
			mNextCkPoint = getNextCheckPoint(mCurCkPoint);
			if (mCurCkPoint.isHead)
			{
				mLaps++;
			}

			if (!mCurCkPoint.isUnreal)
			{
				mRspCkPoint = mCurCkPoint;
			}
		}
		else if (mLastCkPoint.gameObject == other.gameObject)
		{
			// Blocks rewinding past the start, so laps never go below 0 and the window never moves
			// before the head.
			if (!mCurCkPoint.isHead || mLaps > 0)
			{
				if (mCurCkPoint.isHead && mLaps > 0)
				{
					mLaps--;
				}

				mNextCkPoint = mCurCkPoint;
				mCurCkPoint = mLastCkPoint;
				mLastCkPoint = getPreCheckPoint(mLastCkPoint);

				if (!mCurCkPoint.isUnreal)
				{
					mRspCkPoint = mCurCkPoint;
				}
			}
		}
	}
	
	/// <summary>
	/// 是否玩家
	/// </summary>
	public bool IsPlayer
	{
		get
		{
			if ( null == mAICar)
			{
				return true;
			}
			return false;
		}
	}
	
	public int Deaths
	{
		get
		{
			return mDeaths;
		}
	}
	
	public KartControl Controller
	{
		get
		{
			return mKtControl;
		}
	}
	/// <summary>
	/// Set from outside; once true, Update skips everything except auto-driving.
	/// </summary>
	public bool IsFinish
	{
		get;
		set;
	}
	public int Rank
	{
		get
		{
			return mRank;
		}
		set
		{
			mRank = value;
		}
	}
	public int Laps
	{
		get
		{
			return mLaps;
		}
	}
	public int Gold
	{
		get
		{
			return mGold;
		}
	}
	public int AttackTimes
	{
		get
		{
			return mAttackTimes;
		}
	}
	public float UseTime
	{
		get{
			return mTime;
		}
		set{
			mTime = value;
		}
	}
	public float Distance
	{
		get
		{
			return mDistance;
		}
	}

	/**
	 * 对原车辆进行冻结
	 **/
	public void beginFreeze()
	{
		mKtControl.BeginFreeze();
		mStatus = K_Status.Freeze;
	}
	/// <summary>
	/// Always returns to Driving, whatever the status was before the freeze.
	/// </summary>
	public void endFreeze()
	{
		mKtControl.StopFreeze();
		mStatus = K_Status.Driving;
	}

	/**
	 * 适用于回复状态
	 **/
	void beginFadeEffect()
	{
		// The kart stays frozen in Respawn until the fade reports FadeOut.
		mCamFade.startFadeInOut();
		mKtControl.BeginFreeze();
		mStatus = K_Status.Respawn;
	}
	void endFadeEffect()
	{
		mKtControl.StopFreeze();
		mStatus = mStatusAfterFade;
	}
	void startRespawn()
	{
		startRespawn(false);
	}
	/// <summary>
	/// Returns at once if a respawn is already in progress. While auto-driving, it skips the fade
	/// and teleports directly.
	/// </summary>
	void startRespawn(bool isManual)
	{
		if (mStatus == K_Status.Respawn)
		{
			return;
		}
		if (mStatus == K_Status.AutoDriving)
		{
			mStatusAfterFade = K_Status.AutoDriving;
		}
		else
		{
			mStatusAfterFade = K_Status.Driving;
		}

		if ( null == mCamFade || mStatus == K_Status.AutoDriving)
		{
			setToRespawn();
		}
		else
		{
			beginFadeEffect();
		}
		// After a faded start, mStatus is Respawn, so the event still fires; after a direct
		// teleport from Driving, it fires too.
		if (!isManual && mStatus != K_Status.AutoDriving)
		{
			if (null != evtDoRespawn)
			{
				evtDoRespawn();
			}
		}
	}
	
	/// <summary>
	/// Runs either directly or from the fade's FadeIn callback. Every player respawn, manual ones
	/// included, adds a death.
	/// </summary>
	void setToRespawn()
	{
		Vector3 start = Vector3.zero;

		start = mRspCkPoint.theTransform.position;
		doRespawn( rigidbody, start, mRspCkPoint.theTransform.rotation );
		// 触发相应事件
		mEventDispatcher.evtAfterResetPosition();
		if (IsPlayer)
		{
			mDeaths++;
		}
		if (mStatus == K_Status.AutoDriving)
		{
			// An auto-driving kart re-picks its target from the respawn checkpoint, since it may
			// have been heading elsewhere.
			mNextCkPoint = getNextCheckPoint(mRspCkPoint);
		}
		mLastCheckTime = Time.time;
	}
	
	public static void doRespawn( Rigidbody rigid, Vector3 start, Vector3 dir )
	{
		// Turns a facing direction into a rotation with world up.
		Quaternion rot = Quaternion.LookRotation( dir );
		doRespawn( rigid, start, rot );
	}
	
	public static void doRespawn( Rigidbody rigid, Vector3 start, Quaternion rotation )
	{
		Vector3 hitpos = Vector3.zero;
		
		// Velocities are cleared only on non-kinematic bodies before the pose is set.
		if ( false == rigid.isKinematic )
		{
			rigid.velocity = Vector3.zero;
			rigid.angularVelocity = Vector3.zero;
		}
		
		hitpos = groundPosition( start );
		rigid.transform.position = hitpos;
		rigid.transform.rotation = rotation;
	}
	
	/// <summary>
	/// 获取金币.
	/// </summary>
	/// <param name="gold">Gold.</param>
	void onGetGold( int gold)
	{
		// The total is clamped at zero; for example, 200 and then −300 gives 0, not −100.
		mGold+=gold;
		if (mGold < 0)
		{
			mGold = 0;
		}
		if (gold > 0)
		{
			AudioManager.sInstance.PlaySound(theTransform.position, AudioManager.sInstance.mAudioReference.sfx30_get_gold);
		}
	}
	/// <summary>
	/// 有物品击中敌人
	/// 1. 包括车和物品
	/// 2. 即包括当前玩家用物品击中剔除，也包括其他人用物品击中他人
	/// </summary>
	void onItemHitEnemies(Type itemType, List<Transform> hits)
	{
		// Counts every hit. In Gold mode, the attacker gains 500 per hit, and each hit kart that
		// has a route controller runs onItemHitted on itself.
		int num = hits.Count;
		if (num > 0)
		{
			mAttackTimes+=num;
		}
		if (itemType == typeof(Bomb))
		{
			if (IsPlayer && KartGameManager.sMode != KartGameManager.Mode_P2)
			{
				AchievementManager.Instance.onBombExplodeEnemies(num);
			}
		}
		if (KartGameManager.sInstance.GMode == ModeNameRefs.G_Def.Gold && num > 0)
		{
			ItemGold.PlayGoldGetEffect(mKtMaker, 500 * num);
			StartCoroutine(PlayGoldUIEffect(num, Items.sItemAttr.m_GoldP500Effect));
			mEventDispatcher.evtOnGetGold(500 * num);
			foreach(Transform ckHit in hits)
			{
				NSRouteController routeC = ckHit.GetComponent<NSRouteController>();
				if (routeC != null)
				{
					routeC.onItemHitted(itemType);
				}
			}
		}
	}
	// 表示被物品击中
	void onItemHitted(Type itemType)
	{
		// The victim always reports −300 to its own dispatcher, but only shows the loss effect if
		// it had gold; onGetGold clamps the result.
		if (mGold > 0)
		{
			ItemGold.PlayGoldGetEffect(mKtMaker, -300);
			ItemGold.PlayEffect(mKtMaker, Items.sItemAttr.m_GoldM300Effect, 1);
		}
		mEventDispatcher.evtOnGetGold(-300);
	}

	/// <summary>
	/// Plays one effect every 0.1 s, count times; for example, 3 hits take about 0.3 s, and 0 plays
	/// nothing.
	/// </summary>
	IEnumerator PlayGoldUIEffect(int count, ParticleSystem ps)
	{
		int i = 0;
		while (i != count)
		{
			ItemGold.PlayEffect(mKtMaker, ps, 1);
			yield return new WaitForSeconds(0.1f);
			++i;
		}
	}
	public static Vector3 groundPosition( Vector3 start )
	{
		RaycastHit hitInfo;
		Vector3 hitpos = Vector3.zero;
		// Casts straight down against layer 9 only and keeps the start point if nothing is hit.
		int layer_mask = 1 << 9;
		
		if ( Physics.Raycast(start, -Vector3.up, out hitInfo, Mathf.Infinity, layer_mask) )
		{
			hitpos = hitInfo.point;
		}
		else
		{
			hitpos = start;
		}
		
		return hitpos;
	}
	
	NSCheckPoint getPreCheckPoint(NSCheckPoint curPoint)
	{
		NSCheckPoint preCheckPoint = null;
		
		// Walks back along the first branch until a Way checkpoint; null when a chain of
		// non-Way points has no predecessor.
		preCheckPoint = curPoint.preCheckPoints[0];
		while(NSCheckPoint.CP_Type.Way != preCheckPoint.cpType)
		{
			curPoint = preCheckPoint;
			if (curPoint.preCheckPoints.Count <= 0)
			{
				return null;
			}
			preCheckPoint = curPoint.preCheckPoints[0];
		}
		
		return preCheckPoint;
	}
	/// <summary>
	/// Returns null when there are no successors. While auto-driving, it picks random branches
	/// until it reaches any non-Helper point. Otherwise it follows first branches until it reaches
	/// a Way point.
	/// </summary>
	NSCheckPoint getNextCheckPoint(NSCheckPoint curPoint)
	{
		int nextCount = 0;
		
		NSCheckPoint nextCkPoint = null;
		
		if (curPoint.nextCheckPoints.Count <= 0)
		{
			return null;
		}
		else if(mStatus == K_Status.AutoDriving)
		{
			do
			{
				nextCount = curPoint.nextCheckPoints.Count;
				if (0 == nextCount)
				{
					return null;
				}
				else if (1 == nextCount)
				{
					nextCkPoint = curPoint.nextCheckPoints[0];
				}
				else
				{
					nextCkPoint = curPoint.nextCheckPoints[UnityEngine.Random.Range(0, nextCount)];
				}
				curPoint = nextCkPoint;
			}while(nextCkPoint.cpType == NSCheckPoint.CP_Type.Helper);
			return nextCkPoint;
		}
		
		nextCkPoint = curPoint.nextCheckPoints[0];
		while(NSCheckPoint.CP_Type.Way != nextCkPoint.cpType)
		{
			curPoint = nextCkPoint;
			if (curPoint.nextCheckPoints.Count <= 0)
			{
				return null;
			}
			nextCkPoint = curPoint.nextCheckPoints[0];
		}
		
		return nextCkPoint;
	}
	/// <summary>
	/// FadeIn moves the kart to the respawn point; FadeOut unfreezes it and restores the saved
	/// status.
	/// </summary>
	void fadeStateChanged(CameraFadeEffect.Fd_status status)
	{
		if (status == CameraFadeEffect.Fd_status.FadeIn)
		{
			setToRespawn();
		}
		else if (status == CameraFadeEffect.Fd_status.FadeOut)
		{
			endFadeEffect();
		}
	}

	/// <summary>
	/// 成绩统计：漂移超车
	/// </summary>
	bool mDrifting = false;
	/// <summary>
	/// Rank captured when a drift starts. The achievement fires once Rank has dropped by 2 or more
	/// while still drifting, for example from 5 to 3.
	/// </summary>
	int beginDriftingRank = 0;
	void onDrift(GameEvents.StatusNormal status)
	{
		if (status == GameEvents.StatusNormal.Begin)
		{
			mDrifting = true;
			beginDriftingRank = Rank;
		}
		else if (status == GameEvents.StatusNormal.End)
		{
			mDrifting = false;
		}
	}
	void updateBattleOutrunner()
	{
		if (!IsPlayer || (KartGameManager.sMode == KartGameManager.Mode_P2) || !mDrifting)
		{
			return;
		}
		if (mDrifting && (beginDriftingRank - Rank) >= 2)
		{
			AchievementManager.Instance.setAchieve(AchievementManager.Achieve_Modes.battleOutrunner);
		}
	}
	/// <summary>
	/// 成绩统计：滑翔超车
	/// </summary>
	bool mIsGliding = false;
	int beginFlyingRank = 0;
	void onGlide(GameEvents.StatusNormal status)
	{
		if (status == GameEvents.StatusNormal.Begin)
		{
			mIsGliding = true;
			beginFlyingRank = Rank;
		}
		else if (status == GameEvents.StatusNormal.End)
		{
			mIsGliding = false;
		}
	}
	void updateFlyingOutrunner()
	{
		if (!IsPlayer || (KartGameManager.sMode == KartGameManager.Mode_P2) || !mIsGliding)
		{
			return;
		}
		// Same rule as drifting, with the rank captured at glide start.
		if ((beginFlyingRank - Rank) >= 2)
		{
			AchievementManager.Instance.setAchieve(AchievementManager.Achieve_Modes.flyingOutrunner);
		}
	}
	/// <summary>
	/// 成绩统计：魔术超车
	/// </summary>
	bool mMagicCarpet = false;
	int beginMagicRank = 0;
	void onMagicCarpet(GameEvents.StatusNormal status)
	{
		if (status == GameEvents.StatusNormal.Begin)
		{
			mMagicCarpet = true;
			beginMagicRank = Rank;
		}
		else if (status == GameEvents.StatusNormal.End)
		{
			mMagicCarpet = false;
		}
	}
	void updateMagicCarpetDriver()
	{
		if (!IsPlayer || (KartGameManager.sMode == KartGameManager.Mode_P2) || !mMagicCarpet)
		{
			return;
		}
		// Same rule, with the rank captured when the magic carpet starts.
		if ((beginMagicRank - Rank) >= 2)
		{
			AchievementManager.Instance.setAchieve(AchievementManager.Achieve_Modes.magicCarpetDriver);
		}
	}
	/// <summary>
	/// 成绩统计：弹簧跳
	/// </summary>
	void onFlowerJump()
	{
		if (!IsPlayer || (KartGameManager.sMode == KartGameManager.Mode_P2))
		{
			return;
		}
		AchievementManager.Instance.onFlowerJump();
	}
	/// <summary>
	/// 成绩统计：不要灰姑娘
	/// </summary>
	void updateGoodCatcher()
	{
		if (!IsPlayer || (KartGameManager.sMode == KartGameManager.Mode_P2))
		{
			return;
		}
		// Fires in Boss mode while the kart has moved but Laps and Rank are both still 0 or less.
		if (Distance > 0 && KartGameManager.sInstance.GMode == ModeNameRefs.G_Def.Boss && Laps <= 0 && Rank <= 0)
		{
			AchievementManager.Instance.doneGoodCatcher();
		}
	}
}
