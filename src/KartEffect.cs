/*
 * Drives a kart's timed states: glider and laser-gun scale animations, drifting that pays out a
 * speed boost, the boost itself, an invincibility timer and one held item. Update advances the two
 * scale state machines, tail particle rates, the invincibility countdown and DriftEffect.
 * FixedUpdate holds boost speed on the rigidbody and ends the boost when its time runs out. Drift
 * end, wall hits and position resets go through EndDrift and EndBoost. Item pickups and resets
 * arrive from the shared KartEventManager, subscribed in Start and removed in OnDestroy.
 */
using UnityEngine;

public class KartEffect : KartMonoBehaviour
{
	public Transform m_GliderRoot;
	/// <summary>
	/// Glider scale speed per second along the vector. Going from zero to one is a distance of
	/// about 1.73, so a value of 5 takes about 0.35 seconds.
	/// </summary>
	public float m_GliderExpandDump = 5f;

	/// <summary>
	/// A drift starts and continues only while the absolute drift deviation from KartControl
	/// reaches this value.
	/// </summary>
	public float m_MinDriftDeviation = 7f;
	/// <summary>
	/// Drift seconds after which ending the drift pays the blue or red boost below; red is checked
	/// first.
	/// </summary>
	public float m_BlueSparkleDriftTime = 0.8f;
	public float m_RedSparkleDriftTime = 2.6f;

	public float m_BlueSparkleBoostSpeed = 28f;
	public float m_BlueSparkleBoostDuration = 0.5f;
	public float m_RedSparkleBoostSpeed = 28f;
	public float m_RedSparkleBoostDuration = 1f;

	/// <summary>
	/// Tail emission is the absolute vertical speed times the factor, clamped to min and max: speed
	/// 10, factor 2 and bounds 5 and 30 give 20.
	/// </summary>
	public float m_TailEffectsMinRate;
	public float m_TailEffectsMaxRate;
	public float m_TailEffectsRateFactor;

	public float m_FullTireCollectDuration = 3f;

	public float m_InvincibilityDurationAfterHit = .5f;

	[System.NonSerialized]
	public ParticleSystem[] m_BoostEffects;
	[System.NonSerialized]
	public ParticleSystem[] m_TailEffects;
	[System.NonSerialized]
	public Transform[] m_LaserGuns;

	private float mBoostSpeed;
	private float mBoostDuration;

	private float mLaserGunExpandTime;

	private float mInvincibilityDuration;

	/// <summary>
	/// Zero when not drifting, otherwise the seconds the current drift has lasted.
	/// </summary>
	private float mDriftDuration;

	GliderExpandState mGliderExpandState;
	KartControl mKartControl;
	KartVisual mKartVisual;
	KartScreenReference mKartScreenRefer;
	Rigidbody mRigidbody;
	LaserGunExpandState mLaserGunExpandState;
	Items.IUsable mItem;
	/// <summary>
	/// False until the item slot calls CanUseItem, so UseItem ignores input in the meantime.
	/// </summary>
	bool mCanUseItem;

	float mLastCollectPercent;
	float mTermCollectPercent;

	/// <summary>
	/// Runs before Start in every component, so mKartControl, mKartVisual and mEventDispatcher
	/// exist before any Start or Update uses them.
	/// </summary>
	protected override void Awake ()
	{
		base.Awake();

		mKartControl = GetComponent<KartControl>();
		mKartVisual = GetComponent<KartVisual>();
		mKartScreenRefer = GetComponent<KartScreenReference>();
		mRigidbody = rigidbody;
	}

	// Use this for initialization
	void Start () {
		m_GliderRoot.localScale = Vector3.zero;
		mGliderExpandState = GliderExpandState.None;
		mLaserGunExpandState = LaserGunExpandState.None;

		mInvincibilityDuration = 0;
		mCanUseItem = false;

		if (m_LaserGuns != null)
		{
			foreach (Transform laserGun in m_LaserGuns)
			{
				laserGun.localScale = Vector3.zero;
				laserGun.gameObject.SetActive(false);
			}
		}

		// Empty arrays let Update, BeginBoost and EndBoost loop without null checks.
		if (m_BoostEffects == null)
		{
			m_BoostEffects = new ParticleSystem[0];
		}

		if (m_TailEffects == null)
		{
			m_TailEffects = new ParticleSystem[0];
		}

		// Boost particles stay stopped until BeginBoost. Tail particles play throughout, with only
		// their rate changing.
		foreach (ParticleSystem boostEffect in m_BoostEffects)
		{
			boostEffect.gameObject.SetActive(true);
			boostEffect.Stop();
		}

		foreach (ParticleSystem tailEffect in m_TailEffects)
		{
			tailEffect.gameObject.SetActive(true);
			tailEffect.Play();
		}

		mDriftDuration = 0f;

		// In time mode the kart starts out holding accelerate tires, shown at once with the full
		// count.
		if (null != KartGameManager.sInstance
			&& KartGameManager.sInstance.GMode == ModeNameRefs.G_Def.Time)
		{
			GetItemImmediately(Items.sItemAccelerateTire.Clone(gameObject), Items.sItemAttr.m_AccelerateTireCount);
		}

		//  注册事件
		mEventDispatcher.evtOnGetItem += GetItem;
		mEventDispatcher.evtAfterResetPosition += AfterResetPosition;

		mLastCollectPercent = 0f;
		mTermCollectPercent = 0f;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// While paused nothing advances, so the boost, drift and invincibility timers freeze.
		if (KartGameManager.sGamePause)
		{
			return ;
		}
		float deltaTime = Time.deltaTime;

		switch (mGliderExpandState)
		{
		case GliderExpandState.Expand:
			// MoveTowards returns exactly the target once it is within one step, so the equality
			// test ends the animation.
			m_GliderRoot.localScale = Vector3.MoveTowards(m_GliderRoot.localScale, Vector3.one, m_GliderExpandDump * Time.deltaTime);
			if (m_GliderRoot.localScale == Vector3.one)
			{
				mGliderExpandState = GliderExpandState.None;
			}
			break;

		case GliderExpandState.Shrink:
			m_GliderRoot.localScale = Vector3.MoveTowards(m_GliderRoot.localScale, Vector3.zero, m_GliderExpandDump * Time.deltaTime);
			if (m_GliderRoot.localScale == Vector3.zero)
			{
				mGliderExpandState = GliderExpandState.None;
				// The glider is hidden only after reaching zero scale, so the shrink stays
				// visible.
				m_GliderRoot.gameObject.SetActive(false);
			}
			break;
		}

		switch (mLaserGunExpandState)
		{
		case LaserGunExpandState.Expand:
		{
			mLaserGunExpandTime += deltaTime;
			// Progress is elapsed time over the enlarge duration, shaped by the curve. At 1 or
			// more the scale snaps to one and each gun fires once, since the state leaves Expand.
			float expandPercent = mLaserGunExpandTime / Items.sItemAttr.m_LaserGunEnlargeDuration;
			float scale = Items.sItemAttr.m_LaserGunEnlargeCurve.Evaluate(expandPercent);
			Vector3 expandScale = new Vector3(scale, scale, scale);
			if (expandPercent >= 1)
			{
				expandScale = Vector3.one;
				mLaserGunExpandState = LaserGunExpandState.None;

				foreach (Transform laserGun in m_LaserGuns)
				{
					laserGun.GetComponent<ItemLaserGun>().LaunchLaser();
				}
			}

			foreach (Transform laserGun in m_LaserGuns)
			{
				laserGun.localScale = expandScale;
			}
			break;
		}
		case LaserGunExpandState.Shrink:
		{
			// Runs the curve backwards from the full duration set by EndLaserGun, snapping to zero
			// and hiding the guns at 0 or below.
			mLaserGunExpandTime -= deltaTime;
			float expandPercent = mLaserGunExpandTime / Items.sItemAttr.m_LaserGunEnlargeDuration;
			float scale = Items.sItemAttr.m_LaserGunEnlargeCurve.Evaluate(expandPercent);
			Vector3 expandScale = new Vector3(scale, scale, scale);
			if (expandPercent <= 0)
			{
				expandScale = Vector3.zero;
				mLaserGunExpandState = LaserGunExpandState.None;
				foreach (Transform laserGun in m_LaserGuns)
				{
					laserGun.gameObject.SetActive(false);
				}
			}

			foreach (Transform laserGun in m_LaserGuns)
			{
				laserGun.localScale = expandScale;
			}
			break;
		}
		default:
			break;
		}

		float tailEffectsRate = Mathf.Abs(mKartControl.getVerticalSpeed);
		foreach (ParticleSystem tailEffect in m_TailEffects)
		{
			tailEffect.emissionRate = Mathf.Clamp(tailEffectsRate * m_TailEffectsRateFactor, m_TailEffectsMinRate, m_TailEffectsMaxRate);
		}

		//  处理无敌时间
		if (mInvincibilityDuration > 0)
		{
			mInvincibilityDuration -= deltaTime;
		}

		DriftEffect(deltaTime);
	}

	void FixedUpdate ()
	{
		if (KartGameManager.sGamePause)
		{
			return ;
		}
		float timeStep = Time.fixedDeltaTime;

		if (mBoostDuration > 0)
		{
			mBoostDuration -= timeStep;

			// The boost timer runs out even in the air, but speed is forced only when grounded,
			// idle and non-kinematic, keeping the current direction.
			if (!mRigidbody.isKinematic && mKartControl.isOnGround
				&& mKartVisual.getScriptAnimationState == KartVisual.ScriptAnimationState.Idle)
			{
				mRigidbody.velocity = mRigidbody.velocity.normalized * mBoostSpeed;
			}

			if (mBoostDuration <= 0)
			{
				EndBoost();
			}
		}
	}

	void OnCollisionEnter (Collision other)
	{
		GameObject otherGo = other.gameObject;
		string otherTag = otherGo.tag;

		// Any collision on layer 10 plays the obstacle hit effect; those tagged Wall also cancel
		// drift and boost.
		if (otherGo.layer == 10)
		{
			if (otherTag=="Wall")
			{
				mKartControl.StopDrift();
				// Zeroing drift time before EndDrift means a wall hit never pays a drift boost.
				mDriftDuration=0;
				EndDrift();
				mBoostDuration = 0;
				EndBoost();
				if (mEventDispatcher.evtOnHitWall != null)
				{
					mEventDispatcher.evtOnHitWall(this);
				}
			}
			mKartVisual.PlayHitEffect (Items.sItemAttr.m_KfxHitObstacle, other);
		}
		else if (otherTag == "Car")
		{
			//  车碰车
			mKartVisual.PlayHitEffect (Items.sItemAttr.m_KfxHitKart, other);
		}
	}

	void OnDestroy ()
	{
		mEventDispatcher.evtOnGetItem -= GetItem;
		mEventDispatcher.evtAfterResetPosition -= AfterResetPosition;
	}

	public void BeginGlide()
	{
		if (m_GliderRoot != null)
			{
			mGliderExpandState = GliderExpandState.Expand;
			m_GliderRoot.gameObject.SetActive(true);

			if (mEventDispatcher.evtOnGlide != null)
			{
				mEventDispatcher.evtOnGlide(GameEvents.StatusNormal.Begin);
			}

			AudioManager.sInstance.PlaySound(transform, 
				AudioManager.sInstance.mAudioReference.sfx36_glide_loop, -1);

			AudioManager.sInstance.PlaySound(transform.position,
				AudioManager.sInstance.mAudioReference.sfx37_glider_expand);
		}
	}

	public void EndGlide()
	{
		if (m_GliderRoot != null)
		{
			mGliderExpandState = GliderExpandState.Shrink;
			if (mEventDispatcher.evtOnGlide != null)
			{
				mEventDispatcher.evtOnGlide(GameEvents.StatusNormal.End);
			}

			AudioManager.sInstance.StopSound(transform, 
				AudioManager.sInstance.mAudioReference.sfx36_glide_loop);
		}
	}
	
	public void BeginBoost()
	{
		// Plays effects and raises the event only. Without the overload, mBoostDuration is
		// unchanged and FixedUpdate forces no speed.
		foreach (ParticleSystem boostEffect in m_BoostEffects)
		{
			boostEffect.Play();
		}

		if (mEventDispatcher.evtBeginBoost != null)
		{
			mEventDispatcher.evtBeginBoost();
		}

		AudioManager.sInstance.PlaySound(mRigidbody.position,
			AudioManager.sInstance.mAudioReference.sfx11_boost);
	}

	public void BeginBoost(float speed, float duration)
	{
		// Replaces any running boost rather than adding to it. The raised speed limit stays until
		// EndBoost resets it.
		mBoostSpeed = speed;
		mBoostDuration = duration;
		mKartControl.m_MaxForwardSpeed = speed;

		BeginBoost();
	}

	public void EndBoost()
	{
		mKartControl.ResetSpeedLimit();

		foreach (ParticleSystem boostEffect in m_BoostEffects)
		{
			boostEffect.Stop();
		}

		if (mEventDispatcher.evtEndBoost != null)
		{
			mEventDispatcher.evtEndBoost();
		}
	}

	public void BeginLaserGun()
	{
		mLaserGunExpandState = LaserGunExpandState.Expand;
		mLaserGunExpandTime = 0;

		foreach (Transform laserGun in m_LaserGuns)
		{
			laserGun.gameObject.SetActive(true);
		}
	}

	public void EndLaserGun()
	{
		mLaserGunExpandState = LaserGunExpandState.Shrink;
		// Starting at the full duration plays the enlarge curve in reverse.
		mLaserGunExpandTime = Items.sItemAttr.m_LaserGunEnlargeDuration;

		if (mItem is Items.LaserGun)
		{
			mItem = null;
			if (mKartScreenRefer != null)
			{
				mKartScreenRefer.mItemSlot.SetCountColor(ItemUIContainer.sDefaultLabelColor);
				mKartScreenRefer.mItemSlot.Consume(-1);
			}
		}
	}

	/// <summary>
	/// 如果是自己的Item求无敌
	/// </summary>
	/// <param name="duration">Duration.</param>
	/// <param name="item">Item.</param>
	public void BeginInvincibility(float duration, Items.IUsable item)
	{
		// Applies only to the held item. UseItem clears mItem after Use returns, so Use itself can
		// still match.
		if (mItem == item)
		{
			mInvincibilityDuration = duration;
		}
	}

	/// <summary>
	/// 如果被别人的Item打了求无敌状态
	/// </summary>
	/// <param name="duration">Duration.</param>
	/// <param name="visual">Visual.</param>
	public void BeginInvincibility(float duration, KartVisual visual)
	{
		if (mKartVisual == visual)
		{
			mInvincibilityDuration = duration;
		}
	}

	public void StopInvincibility()
	{
		// Negative, so isInvincibility is false at once and Update stops counting.
		mInvincibilityDuration = -1f;
	}

	public void UseItem()
	{
		if (mKartControl.isFreezing || mItem == null || !mCanUseItem)
		{
			return ;
		}

		// If Use fails, the item is kept; on success, listeners get it before it is cleared.
		if (mItem.Use())
		{
			if (mEventDispatcher.evtOnUseItem != null)
			{
				mEventDispatcher.evtOnUseItem(mItem);
			}
			mItem = null;
			if (mKartScreenRefer != null)
			{
				mKartScreenRefer.mItemSlot.Consume(-1);
			}
		}
	}

	void GetItem(Items.IUsable item)
	{
		// One item at a time; pickups while holding one are ignored.
		if (mItem == null)
		{
			mItem = item;
			mCanUseItem = false;
			if (mKartScreenRefer != null)
			{
				// The slot name is Item plus the type name, for example ItemLaserGun. Accelerate
				// tires show the configured count, others show 1.
				mKartScreenRefer.mItemSlot.Pick("Item" + item.GetType().Name,
					item is Items.AccelerateTire ? Items.sItemAttr.m_AccelerateTireCount : 1,
					CanUseItem);
			}
			else
			{
				// There is no slot to wait for, so the item is usable at once.
				mCanUseItem = true;
			}
		}
	}
	
	void GetItemImmediately(Items.IUsable item, int count)
	{
		if (mItem == null)
		{
			mItem = item;
			mCanUseItem = false;
			if (mKartScreenRefer != null)
			{
				mKartScreenRefer.mItemSlot.PickImmediately("Item" + item.GetType().Name, count, CanUseItem);
			}
			else
			{
				mCanUseItem = true;
			}
		}
	}

	void CanUseItem()
	{
		mCanUseItem = true;
		AudioManager.sInstance.PlayUISound(
			AudioManager.sInstance.mAudioReference.sfx16_random_item_get);
	}

	void AfterResetPosition()
	{
		if (mBoostDuration > 0)
		{
			mBoostDuration = 0f;
			EndBoost();
		}

		if (mDriftDuration > 0)
		{
			// Zeroing drift time before EndDrift means a reset pays no drift boost.
			mDriftDuration = 0f;
			EndDrift();
		}
	}

	public bool isInvincibility { get { return (mInvincibilityDuration > 0); } }

	void DriftEffect(float deltaTime)
	{
		// A positive drift time marks an active drift. It ends when drift input stops, the kart
		// leaves the ground or the deviation falls below the minimum.
		if (mDriftDuration > 0 )
			{
			if ( !mKartControl.isDriftInput 
				|| !mKartControl.isOnGround || Mathf.Abs(mKartControl.getDriftDeviationScale * mKartControl.m_DriftDeviation) < m_MinDriftDeviation)
				{
					EndDrift();
				}
			else
			{
				mDriftDuration += deltaTime;
				if (mDriftDuration > m_RedSparkleDriftTime)
				{
					mKartVisual.PlayRedSparkle();
				}
				else if (mDriftDuration > m_BlueSparkleDriftTime)
				{
					mKartVisual.PlayBlueSparkle();
				}
			}
			}
			else if ( mKartControl.isDriftInput && mKartControl.isOnGround
			&& Mathf.Abs(mKartControl.getDriftDeviationScale * mKartControl.m_DriftDeviation) >= m_MinDriftDeviation)
			{
			// A tiny positive value marks the start without reaching any sparkle threshold.
			mDriftDuration = 1e-4f;

			if (mEventDispatcher.evtOnDrift != null)
			{
				mEventDispatcher.evtOnDrift(GameEvents.StatusNormal.Begin);
			}

			AudioManager.sInstance.PlaySound(mRigidbody.position,
				AudioManager.sInstance.mAudioReference.sfx13_drift);
			}
	}

	private void EndDrift()
	{
		mKartVisual.StopPlaySparkle();
		// With the default values, 1.5 seconds of drift gives the blue boost (28 for 0.5 seconds)
		// and 3 seconds gives the red one (28 for 1 second).
		if (mDriftDuration > m_RedSparkleDriftTime)
		{
			BeginBoost(m_RedSparkleBoostSpeed, m_RedSparkleBoostDuration);
		}
		else if (mDriftDuration > m_BlueSparkleDriftTime)
		{
			BeginBoost(m_BlueSparkleBoostSpeed, m_BlueSparkleBoostDuration);
		}
		mDriftDuration = 0f;

		if (mEventDispatcher.evtOnDrift != null)
		{
			mEventDispatcher.evtOnDrift(GameEvents.StatusNormal.End);
		}
	}

	private enum GliderExpandState
	{
		None,
		Expand,
		Shrink,
	}

	private enum LaserGunExpandState
	{
		None,
		Expand,
		Shrink,
	}
}
