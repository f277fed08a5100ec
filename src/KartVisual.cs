/*
 * Drives a kart's visual and audio feedback. Each frame it spins and steers the wheel models, lays
 * skid marks and surface particles from wheel raycasts, toggles water effects from a downward
 * linecast, and sets engine pitch and ground-contact sounds. FixedUpdate plays the scripted
 * upthrow and whirl animations: they freeze KartControl, move the rigidbody directly and end
 * through StopPlayScriptAnimation, which unfreezes control and starts invincibility. Components
 * are cached in Start. AfterResetPosition, hooked to the event dispatcher, cancels any animation
 * and re-reads the water state after a position reset.
 */
using UnityEngine;

public class KartVisual : KartMonoBehaviour
{
	public enum ScriptAnimationState
	{
		Idle = 0,
		Upthrow,
		Whirl,
	}

	const float cHalfOfPI = Mathf.PI * 0.5f;
	const float cMaxWheelRotateAngle = 160f;
	/// <summary>
	/// Half of 9.8, the g/2 term in the upthrow height formula.
	/// </summary>
	const float cHalfGravity = 4.9f;

	public Transform[] m_VisualFrontWheels;
	public Transform[] m_VisualWheels;
	public float m_MaxWheelSteer = 45f;
	/// <summary>
	/// One width per wheel. Its length sizes mLastSkidmarkIndex, which LateUpdate indexes for every
	/// collider wheel, so it needs at least as many entries as m_ColliderWheels.
	/// </summary>
	public float[] m_WheelWidth;
	public ParticleSystem[] m_BlueDriftSparkles;
	public ParticleSystem[] m_RedDriftSparkles;

	public Vector3 m_LookAtPositionOffset;

	/// <summary>
	/// Compared with a squared relative speed, so 100 means a relative speed of 10.
	/// </summary>
	public float m_MinHitSqrVelocity = 100f;
	/// <summary>
	/// The default rotation is used for particles parented to the kart; the world rotation is used
	/// for bursts spawned loose in the world.
	/// </summary>
	static public Quaternion sParticleDefaultRotation = Quaternion.Euler(-90f, 0f, 0f);
	static public Quaternion sParticleWorldRotation = Quaternion.Euler(90f, 0f, 0f);

	// Cache
	KartControl mKartControl;
	KartEffect mKartEffect;
	KartScreenReference mKartScreenReference;
	KartMaker mKartMaker;
	/// <summary>
	/// Degrees of wheel spin per unit of distance, Rad2Deg / radius; a radius of 0.5 gives about
	/// 114.6.
	/// </summary>
	float[] mWheelRotFactor;
	/// <summary>
	/// Global index of each wheel's last skid section, as returned by Skidmarks.AddSkidMark; -1
	/// means the next mark starts a new strip.
	/// </summary>
	int[] mLastSkidmarkIndex;
	Transform mTransform;
	Rigidbody mRigidbody;
	/// <summary>
	/// Shared scratch hit. The wheel loop and the water linecasts both overwrite it, and
	/// WaterEffectAI reads the point that its own linecast stored.
	/// </summary>
	RaycastHit mRaycastHit;
	ScriptAnimationState mScriptAnimationState;
	/// <summary>
	/// Its layer is switched to 31 while a script animation plays and restored when the animation
	/// stops.
	/// </summary>
	GameObject mKartTriggerCollider;

	// Below water
	bool mWaterAround;
	GameObject mBelowWaterEffect;
	GameObject mOverWaterEffect;

	// Ground effect
	ParticleSystem[] mGfxGrass;
	ParticleSystem[] mGfxDust;
	ParticleSystem[] mGfxSnow;
	/// <summary>
	/// The particle system now playing under each wheel, taken from the mGfxGrass, mGfxDust or
	/// mGfxSnow caches.
	/// </summary>
	ParticleSystem[] mPlayingGfx;
	/// <summary>
	/// Surface tag last seen by each wheel. Effects change only when this differs, and null forces
	/// the next hit to re-evaluate.
	/// </summary>
	string[] mLastWheelHitTag;

	// Audio
	AudioSourceBehaviour[] mEngineAudio;
	/// <summary>
	/// Starts true in Start, so the first grounded frame plays no landing sound.
	/// </summary>
	bool mLastKartOnGround;

	// Script animation
	float mSATime;
	float mSASpeed0;
	float mSADuration;
	float mSARotateAngleSpeed;

	protected override void Awake()
	{
		base.Awake();
		
		mTransform = transform;
		mRigidbody = rigidbody;
	}
	
	void Start()
	{
		mKartControl = GetComponent<KartControl>();
		mKartScreenReference = GetComponent<KartScreenReference>();
		mKartMaker = GetComponent<KartMaker>();
		mKartEffect = GetComponent<KartEffect>();
		mKartTriggerCollider = GetComponent<KartMaker>().m_SkColliderTrigger.gameObject;

		mWheelRotFactor = new float[mKartControl.m_ColliderWheels.Length];
		const float rot_factor = Mathf.Rad2Deg;
		
		for (int i = 0; i != mKartControl.m_ColliderWheels.Length; ++i)
		{
			// Dividing by the radius turns distance into radians, and Rad2Deg turns radians into
			// degrees.
			mWheelRotFactor[i] = rot_factor / mKartControl.m_ColliderWheels[i].radius;
		}

		// Every wheel starts at -1, so no wheel continues a strip with its first mark.
		mLastSkidmarkIndex = new int[m_WheelWidth.Length];
		for (int i = 0; i != mLastSkidmarkIndex.Length; ++i)
		{
			mLastSkidmarkIndex[i] = -1;
		}

		mScriptAnimationState = ScriptAnimationState.Idle;

		// Both sparkle sets start hidden; the Play methods activate them.
		foreach (ParticleSystem ps in m_BlueDriftSparkles)
			ps.gameObject.SetActive(false);
		foreach (ParticleSystem ps in m_RedDriftSparkles)
			ps.gameObject.SetActive(false);

		// Placement runs only for the two-sparkle, four-wheel layout. Sparkles sit at local y 0
		// under wheels 2 and 3, half a radius behind their centres.
		if(m_BlueDriftSparkles.Length == 2 && m_RedDriftSparkles.Length == 2 && mKartControl.m_ColliderWheels.Length == 4)
		{
			Vector3 pos = mKartControl.m_ColliderWheels[2].transform.localPosition;
			pos.y = 0f;
			pos.z -= mKartControl.m_ColliderWheels[2].radius * 0.5f;
			m_BlueDriftSparkles[0].transform.localPosition = pos;
			m_RedDriftSparkles[0].transform.localPosition = pos;
			
			pos = mKartControl.m_ColliderWheels[3].transform.localPosition;
			pos.y = 0f;
			pos.z -= mKartControl.m_ColliderWheels[3].radius * 0.5f;
			m_BlueDriftSparkles[1].transform.localPosition = pos;
			m_RedDriftSparkles[1].transform.localPosition = pos;
		}

		mWaterAround = false;
		mBelowWaterEffect = null;
		mOverWaterEffect = null;
		mDeepInsideWater = false;
		
		// Removed again in OnDestroy.
		mEventDispatcher.evtAfterResetPosition += AfterResetPosition;

		// Each array has four slots, so the wheel indices passed to the ground-effect methods must
		// be 0 to 3.
		mGfxDust = new ParticleSystem[4];
		mGfxGrass = new ParticleSystem[4];
		mGfxSnow = new ParticleSystem[4];
		mPlayingGfx = new ParticleSystem[4];
		mLastWheelHitTag = new string[4];

		mLastKartOnGround = true;
		// The looping engine sound is started here, its pitch is set in LateUpdate, and OnDestroy
		// stops it only while the audio toggle is on.
		mEngineAudio = AudioManager.sInstance.PlayLoopSoundForRef(mTransform, AudioManager.sInstance.mAudioReference.sfx8_normal_speed);
	}
	
	void LateUpdate()
	{
		if (KartGameManager.sGamePause)
			return;
		
		// Update wheels
		Vector3 kart_forward = mKartControl.getKineticsForward;

		// Skid marks and ground particles are both handled only when a Skidmarks instance exists.
		if (Skidmarks.sInstance != null)
		{
			for (int i = 0; i != mKartControl.m_ColliderWheels.Length; ++i)
			{
				float suspension_distance;
				Vector3 wheel_normal;
				
				// A wheel marks only when getVerticalSpeed exceeds Physics.sleepVelocity and
				// GetWheelHit reports a hit. Otherwise its strip is broken and its ground
				// particles stop.
				if (Mathf.Abs(mKartControl.getVerticalSpeed) > Physics.sleepVelocity && mKartControl.GetWheelHit(i, out mRaycastHit, out suspension_distance, out wheel_normal))
				{
					if (mKartControl.isBraking)
					{
						// Braking marks at a fixed intensity of 0.8.
						mLastSkidmarkIndex[i] = Skidmarks.sInstance.AddSkidMark(mRaycastHit.point, mRaycastHit.normal, 0.8f, m_WheelWidth[i], mLastSkidmarkIndex[i]);
					}
					// wheel skid detection
					// base on the angle of driven direction and wheel normal vertorial
					else
					{
						float angle = Mathf.Acos(Vector3.Dot(wheel_normal, kart_forward));
						float distance = suspension_distance - mRaycastHit.distance;
						
						// Skid strength from the angle between the wheel normal and the travel
						// direction. At 90 degrees pitch_factor is 1; at 0 or 180 it is 0; at 60
						// it is 2/3.
						float pitch_factor =  1f - Mathf.Abs(angle - cHalfOfPI) / cHalfOfPI;
						// Ratio of suspension_distance minus the hit distance to the wheel's
						// suspensionDistance. For example, 0.15 of 0.3 gives 0.5, so at 90 degrees
						// the intensity is 0.5 and a mark is added.
						float distance_factor = distance / mKartControl.m_ColliderWheels[i].suspensionDistance;
						float intensity = pitch_factor * distance_factor;
						
						if (intensity > 0.1f)
						{
							mLastSkidmarkIndex[i] = Skidmarks.sInstance.AddSkidMark(mRaycastHit.point, mRaycastHit.normal, intensity, m_WheelWidth[i], mLastSkidmarkIndex[i]);
						}
						else
						{
							// Below 0.1 the strip ends, so the next mark starts a fresh one.
							mLastSkidmarkIndex[i] = -1;
						}
					}
					
					CheckGroundEffect(i, mRaycastHit.transform.tag);
				}
				else
				{
					mLastSkidmarkIndex[i] = -1;
					StopGroundEffect(i);
				}
			}
		}

		float speed = mKartControl.getVerticalSpeed;
		// With the default m_MaxWheelSteer, a steer scale of 1 gives 45 degrees.
		float steer_angle = mKartControl.getSteerScale * m_MaxWheelSteer;

		float delta_time = Time.deltaTime;

		// Rotate wheels mush
		for (int i = 0; i != m_VisualWheels.Length; ++i)
		{
			// Spin accumulates each frame as factor * speed * deltaTime degrees about local x. For
			// example, factor 114.6, speed 10 and deltaTime 0.02 give about 22.9 degrees.
			m_VisualWheels[i].Rotate(mWheelRotFactor[i] * speed * delta_time, 0f, 0f, Space.Self);
		}

		// Rotate front wheels about y axis
		for (int i = 0; i != m_VisualFrontWheels.Length; ++i)
		{
			// Assigning localEulerAngles replaces the whole local rotation, so a transform listed
			// in both arrays would lose its spin here.
			m_VisualFrontWheels[i].localEulerAngles = new Vector3(0f, steer_angle, 0f);
		}

		// Karts with a KartScreenReference use WaterEffect; others use WaterEffectAI, which also
		// tracks depth.
		if (mKartScreenReference != null)
			WaterEffect();
		else
			WaterEffectAI();

		// Sounds and pitch are updated only while the audio toggle is on, and mLastKartOnGround is
		// left unchanged while it is off.
		if (AudioManager.sInstance.Toggle)
		{
			bool onGround = mKartControl.isOnGround;
			
			if (onGround)
			{
				// Sounds play only on a transition: the landing sound when ground contact returns,
				// the leave-ground sound when it is lost.
				if (!mLastKartOnGround)
					AudioManager.sInstance.PlaySound(mTransform.position, AudioManager.sInstance.mAudioReference.sfx38_glider_end);
				
				float v = AudioManager.sInstance.mAudioReference.m_EngineAudioPitchCurve.Evaluate(speed);
				foreach (AudioSourceBehaviour audio in mEngineAudio)
					audio.m_Source.pitch = v;
			}
			else
			{
				if (mLastKartOnGround)
					AudioManager.sInstance.PlaySound(mTransform.position, AudioManager.sInstance.mAudioReference.sfx8_leave_ground);
			}
			
			mLastKartOnGround = onGround;
		}
	}

	void FixedUpdate()
	{
		if (KartGameManager.sGamePause)
			return;

		float delta_time = Time.fixedDeltaTime;

		// Idle needs no work; the kart then moves only by its own physics.
		switch (mScriptAnimationState)
		{
		case ScriptAnimationState.Upthrow:
		{
			// Time is advanced before the shift is computed, so mSATime marks the end of this
			// step.
			mSATime += delta_time;

			Vector3 p = mRigidbody.position;
			Quaternion r = mRigidbody.rotation;

			Quaternion deltaRot = Quaternion.AngleAxis(mSARotateAngleSpeed * delta_time, Vector3.right);
			// Exact height change over this step for y = v0*t - 4.9*t^2: y(t) - y(t - dt) = dt*(v0
			// - 4.9*(2t - dt)). Summing the steps therefore stays on the parabola, whatever the
			// step size.
			float deltaShift = delta_time * (mSASpeed0 - cHalfGravity * (2f * mSATime - delta_time));

			p.y += deltaShift;
			mRigidbody.MovePosition(p);
			// Multiplying on the right turns the kart about its own x axis.
			mRigidbody.MoveRotation(r * deltaRot);

			// Because v0 = 4.9 * duration, the parabola returns to its start height at t =
			// duration. For example, duration 2 gives v0 9.8 and a peak of 4.9 at t 1.
			if (mSATime >= mSADuration)
			{
				StopPlayScriptAnimation();
			}
			break;
		}
			
		case ScriptAnimationState.Whirl:
		{
			mSADuration -= delta_time;
			Quaternion r = mRigidbody.rotation;
			// Turns about the kart's own y axis.
			Quaternion deltaRot = Quaternion.AngleAxis(mSARotateAngleSpeed * delta_time, Vector3.up);
			mRigidbody.MoveRotation(r * deltaRot);
			
			if (mSADuration <= 0f)
			{
				StopPlayScriptAnimation();
			}
			break;
		}
		}
	}

	void OnDestroy()
	{
		mEventDispatcher.evtAfterResetPosition -= AfterResetPosition;
		
		if (AudioManager.sInstance.Toggle)
        	AudioManager.sInstance.StopSound(mTransform, AudioManager.sInstance.mAudioReference.sfx8_normal_speed);
	}

	void StartPlayScriptAnimation(bool kinematic)
	{
		mKartControl.BeginFreeze();
		
		// Velocity is cleared only on a non-kinematic body, before isKinematic changes, so the
		// animation starts from rest.
		if (!mRigidbody.isKinematic)
			mRigidbody.velocity = Vector3.zero;
		// Upthrow passes true and moves the body itself; whirl passes false.
		mRigidbody.isKinematic = kinematic;
		
		KartScreenReference ksr = GetComponent<KartScreenReference>();
		if (ksr != null)
		{
			// Only karts with a KartScreenReference swap their camera follower for the animation.
			ksr.mFollowedCamera.follower = new CameraFollowLookAtRun();
		}
	}
	
	void StopPlayScriptAnimation()
	{
		mScriptAnimationState = ScriptAnimationState.Idle;
		mKartControl.StopFreeze();
		// This also runs from AfterResetPosition while Idle, so each position reset also unfreezes
		// control, resets the motor scale and starts invincibility.
		mKartControl.ResetMotorScale();
		mRigidbody.isKinematic = false;

		KartInput ki = GetComponent<KartInput>();
		// The trigger layer goes back to 14 for karts with a KartInput, which also get their
		// common camera follower back, and to 13 for the rest.
		if (ki != null)
		{
			ki.mFollowedCamera.follower = new CameraFollowCommonRun();
			mKartTriggerCollider.layer = 14;
		}
		else
		{
			mKartTriggerCollider.layer = 13;
		}

		mKartEffect.BeginInvincibility(mKartEffect.m_InvincibilityDurationAfterHit, this);
	}
	
	/// <summary>
	/// Ignored unless Idle. The kart rises and falls over duration seconds while making round full
	/// turns about its x axis; for example, duration 2 and round 1 give 180 degrees per second.
	/// </summary>
	public void PlayUpthrow(float duration, int round)
	{
		if (mScriptAnimationState == ScriptAnimationState.Idle)
		{
			StartPlayScriptAnimation(true);
			mScriptAnimationState = ScriptAnimationState.Upthrow;
			
			mSADuration = duration;
			mSASpeed0 = cHalfGravity * duration;
			
			mSATime = 0f;
			mSARotateAngleSpeed = round * 360f / duration;
			
			mKartTriggerCollider.layer = 31;
		}
	}
	
	/// <summary>
	/// Returns false and does nothing unless Idle. Otherwise it whirls the non-kinematic kart round
	/// times about its y axis over duration and plays the whirl sound with duration.
	/// </summary>
	public bool PlayWhirl(float duration, int round)
	{
		if (mScriptAnimationState == ScriptAnimationState.Idle)
		{
			StartPlayScriptAnimation(false);
			mScriptAnimationState = ScriptAnimationState.Whirl;
			
			mSADuration = duration;
			mSARotateAngleSpeed = round * 360f / duration;
			
			mKartTriggerCollider.layer = 31;

			AudioManager.sInstance.PlaySound(mTransform.position,  AudioManager.sInstance.mAudioReference.sfx12_whirl, duration);
			return true;
		}
		return false;
	}

	/// <summary>
	/// The blue and red sets are exclusive: each Play method activates one set and hides the other.
	/// </summary>
	public void PlayBlueSparkle()
	{
		foreach (ParticleSystem ps in m_BlueDriftSparkles)
			ps.gameObject.SetActive(true);
		
		foreach (ParticleSystem ps in m_RedDriftSparkles)
			ps.gameObject.SetActive(false);
	}

	public void PlayRedSparkle()
	{
		foreach (ParticleSystem ps in m_BlueDriftSparkles)
			ps.gameObject.SetActive(false);
		
		foreach (ParticleSystem ps in m_RedDriftSparkles)
			ps.gameObject.SetActive(true);
	}

	public void StopPlaySparkle()
	{
		foreach (ParticleSystem ps in m_BlueDriftSparkles)
			ps.gameObject.SetActive(false);
		
		foreach (ParticleSystem ps in m_RedDriftSparkles)
			ps.gameObject.SetActive(false);
	}

	public ScriptAnimationState getScriptAnimationState
	{
		get
		{
			return mScriptAnimationState;
		}
	}

	public bool isWaterAround
	{
		get
		{
			return mWaterAround;
		}
	}

	/// <summary>
	/// A kart without a KartScreenReference counts as deep when the distance from its position to
	/// the point where the downward linecast meets layer 4 exceeds this.
	/// </summary>
	const float kDeepInsideWater = 1.2f;
	bool mDeepInsideWater = false;

	/// <summary>
	/// Effect objects are created on first need and afterwards only shown or hidden. With true, the
	/// below-water effect is shown, the over-water effect is hidden and a new enter burst spawns on
	/// every call. With false, the below-water effect is hidden and the over-water effect returns
	/// if mWaterAround is set.
	/// </summary>
	public void SetInsideWaterState(bool isInside)
	{
		if (isInside)
		{
			if (mBelowWaterEffect == null)
			{
				var ps = Utility.CreateInstance<ParticleSystem>(Items.sItemAttr.m_WfxInsideBody, mKartMaker.m_SkMeshCar.parent, Vector3.zero, sParticleDefaultRotation);
				mBelowWaterEffect = ps.gameObject;
			}
			else if (!mBelowWaterEffect.activeSelf)
			{
				mBelowWaterEffect.SetActive(true);
			}

			if (mOverWaterEffect != null && mOverWaterEffect.activeSelf)
			{
				mOverWaterEffect.SetActive(false);
			}

			Utility.CreateInstance<ParticleSystem>(Items.sItemAttr.m_WfxEnterBody, mTransform, Vector3.zero, sParticleDefaultRotation);
		}
		else
		{
			if (mBelowWaterEffect != null && mBelowWaterEffect.activeSelf)
			{
				mBelowWaterEffect.SetActive(false);
			}

			if (mWaterAround)
			{
				if (mOverWaterEffect == null)
				{
					var ps = Utility.CreateInstance<ParticleSystem>(Items.sItemAttr.m_WfxBloom, mKartMaker.m_SkMeshCar.parent, Vector3.zero, sParticleDefaultRotation);
					mOverWaterEffect = ps.gameObject;
				}
				else if (!mOverWaterEffect.activeSelf)
				{
					mOverWaterEffect.SetActive(true);
				}
			}
		}
	}
		
	void WaterEffect()
	{
		Vector3 point = mTransform.position;
		Vector3 startPoint = new Vector3(point.x, 1000f, point.z);
		// The linecast runs from height 1000 straight down to the kart against layer 4 (mask 1 <<
		// 4), so water is around whenever that layer lies above.
		bool newWaterAround = Physics.Linecast(startPoint, point, 1 << 4);
		
		// Only a change of state acts, so the enter and exit bursts and sounds fire once per
		// transition.
		if (newWaterAround != mWaterAround)
		{
			mWaterAround = !mWaterAround;
			
			if (mWaterAround)
			{
				Instantiate(Items.sItemAttr.m_WfxEnterWorld, mTransform.position, sParticleWorldRotation);
				
				if (mOverWaterEffect == null)
				{
					var ps = Utility.CreateInstance<ParticleSystem>(Items.sItemAttr.m_WfxBloom, mTransform, Vector3.zero, sParticleDefaultRotation);
					mOverWaterEffect = ps.gameObject;
				}
				else if (!mOverWaterEffect.activeSelf)
				{
					mOverWaterEffect.SetActive(true);
				}

				AudioManager.sInstance.PlaySound(point, AudioManager.sInstance.mAudioReference.sfx33_enter_water);
			}
			else
			{
				Instantiate(Items.sItemAttr.m_WfxExitWorld, mTransform.position, sParticleWorldRotation);
				
				if (mOverWaterEffect != null && mOverWaterEffect.activeSelf)
				{
					mOverWaterEffect.SetActive(false);
				}

				AudioManager.sInstance.PlaySound(point, AudioManager.sInstance.mAudioReference.sfx32_leave_water);
			}
		}
	}
	
	void WaterEffectAI()
	{
		Vector3 point = mTransform.position;
		Vector3 startPoint = new Vector3(point.x, 1000f, point.z);
		// Same transition handling as WaterEffect, but the hit is kept so its point can give the
		// depth.
		bool newWaterAround = Physics.Linecast(startPoint, point, out mRaycastHit, 1 << 4);
		
		if (newWaterAround != mWaterAround)
		{
			mWaterAround = !mWaterAround;
			
			if (mWaterAround)
			{
				Instantiate(Items.sItemAttr.m_WfxEnterWorld, mTransform.position, sParticleWorldRotation);
				
				if (mOverWaterEffect == null)
				{
					var ps = Utility.CreateInstance<ParticleSystem>(Items.sItemAttr.m_WfxBloom, mTransform, Vector3.zero, sParticleDefaultRotation);
					mOverWaterEffect = ps.gameObject;
				}
				else if (!mOverWaterEffect.activeSelf)
				{
					mOverWaterEffect.SetActive(true);
				}

				AudioManager.sInstance.PlaySound(point, AudioManager.sInstance.mAudioReference.sfx33_enter_water);
			}
			else
			{
				Instantiate(Items.sItemAttr.m_WfxExitWorld, mTransform.position, sParticleWorldRotation);
				
				if (mOverWaterEffect != null && mOverWaterEffect.activeSelf)
				{
					mOverWaterEffect.SetActive(false);
				}

				// Leaving water forces the deep state off, because the depth check below runs only
				// while water is around.
				mDeepInsideWater = false;
				SetInsideWaterState(false);

				AudioManager.sInstance.PlaySound(point, AudioManager.sInstance.mAudioReference.sfx32_leave_water);
			}
		}

		// Depth is measured every frame while water lies above, so the deep state follows a kart
		// that sinks or rises.
		if (mWaterAround)
		{
			// For example, a distance of 1.5 exceeds 1.2 and turns the deep state on; 1.0 turns it
			// back off.
			float distance = Vector3.Distance(point, mRaycastHit.point);

			if ((distance > kDeepInsideWater) != mDeepInsideWater)
			{
				mDeepInsideWater = !mDeepInsideWater;
				SetInsideWaterState(mDeepInsideWater);
			}
		}
	}
	
	/// <summary>
	/// Sets the water state straight from a fresh linecast, without the bursts and sounds that
	/// WaterEffect and WaterEffectAI play on a transition.
	/// </summary>
	void ResetWaterEffect()
	{
		Vector3 point = mTransform.position;
		Vector3 startPoint = new Vector3(point.x, 1000f, point.z);
		mWaterAround = Physics.Linecast(startPoint, point, out mRaycastHit, 1 << 4);
		
		if (mWaterAround)
		{
			if (mOverWaterEffect == null)
			{
				var ps = Utility.CreateInstance<ParticleSystem>(Items.sItemAttr.m_WfxBloom, mTransform, Vector3.zero, sParticleDefaultRotation);
				mOverWaterEffect = ps.gameObject;
			}
			else if (!mOverWaterEffect.activeSelf)
			{
				mOverWaterEffect.SetActive(true);
			}

			KartScreenReference ksr = GetComponent<KartScreenReference>();
			
			// Karts with a KartScreenReference hand the below-water reset to their followed
			// camera's effect; others recompute the deep state from the depth.
			if (ksr == null)
			{
				float distance = Vector3.Distance(point, mRaycastHit.point);
				bool newDeepInsideWater = distance > kDeepInsideWater;

				if (newDeepInsideWater != mDeepInsideWater)
				{
					mDeepInsideWater = !mDeepInsideWater;
					SetInsideWaterState(mDeepInsideWater);
				}
			}
			else
			{
				ksr.mFollowedCamera.mBelowWaterEffect.ResetWaterEffect();
			}
		}
		else
		{
			if (mOverWaterEffect != null && mOverWaterEffect.activeSelf)
			{
				mOverWaterEffect.SetActive(false);
			}

			KartScreenReference ksr = GetComponent<KartScreenReference>();
			
			// Without water, a kart lacking a KartScreenReference leaves the deep state.
			if (ksr == null)
			{
				mDeepInsideWater = false;
				SetInsideWaterState(false);
			}
			else
			{
				ksr.mFollowedCamera.mBelowWaterEffect.ResetWaterEffect();
			}
		}
	}
	
	public void PlayHitEffect(ParticleSystem ps, Collision collision)
	{
		// Hits below the threshold show nothing. Otherwise one contact is chosen at random (the
		// integer Random.Range excludes its upper bound), and the particle faces along that
		// contact's normal.
		if (collision.relativeVelocity.sqrMagnitude >= m_MinHitSqrVelocity)
		{
			ContactPoint[] cs = collision.contacts;
			ContactPoint c = cs[Random.Range(0, cs.Length)];
			Instantiate(ps, c.point, Quaternion.LookRotation(c.normal));
	
			AudioManager.sInstance.PlaySound(c.point, AudioManager.sInstance.mAudioReference.sfx10_kart_knock);
		}
	}

	void AfterResetPosition()
	{
		StopPlayScriptAnimation();
		ResetWaterEffect();
	}

	public Vector3 GetConstantLookAtPosition()
	{
		// The offset is applied in mObjRole's local space, so it rotates and scales with it.
		return mKartMaker.mObjRole.TransformPoint(m_LookAtPositionOffset);
	}

	public Vector3 GetAbsoluteLookAtPosition()
	{
		// The offset is added along world axes, ignoring mObjRole's rotation.
		return mKartMaker.mObjRole.position + m_LookAtPositionOffset;
	}

	public Vector3 ConstantLookAtPositionW2L(Vector3 p)
	{
		// Inverse of ConstantLookAtPositionL2W, so L2W(W2L(p)) returns p.
		return mKartMaker.mObjRole.InverseTransformPoint(p) - m_LookAtPositionOffset;
	}

	public Vector3 ConstantLookAtPositionL2W(Vector3 p)
	{
		return mKartMaker.mObjRole.TransformPoint(p + m_LookAtPositionOffset);
	}

	/// <summary>
	/// Changes a wheel's surface particles only when the hit tag changes. Grass, snow and dust tags
	/// map to a per-wheel system created on first use and then reused; any other tag stops the old
	/// effect and plays nothing until the tag changes again.
	/// </summary>
	void CheckGroundEffect(int wheel, string hitTag)
	{
		// In water, the effect is stopped and the tag forgotten, so the effect restarts once the
		// kart leaves the water.
		if (mWaterAround)
		{
			if (mPlayingGfx[wheel] != null)
			{
				mPlayingGfx[wheel].Stop();
				mPlayingGfx[wheel] = null;
				mLastWheelHitTag[wheel] = null;
			}
			return;
		}

		if (mLastWheelHitTag[wheel] != hitTag)
		{
			mLastWheelHitTag[wheel] = hitTag;

			if (mPlayingGfx[wheel] != null)
			{
				mPlayingGfx[wheel].Stop();
				mPlayingGfx[wheel] = null;
			}

			ParticleSystem[] cache = null;
			ParticleSystem instance = null;
			
			if (!string.IsNullOrEmpty(hitTag))
			{
				switch (hitTag)
				{
				case "GroundGrass":
					cache = mGfxGrass;
					instance = Items.sItemAttr.m_GfxGrass;
					break;
					
				case "GroundSnow":
					cache = mGfxSnow;
					instance = Items.sItemAttr.m_GfxSnow;
					break;
					
				case "GroundDust":
					cache = mGfxDust;
					instance = Items.sItemAttr.m_GfxDust;
					break;
				}
			}

			if (cache != null)
			{
				if (cache[wheel] == null)
				{
					// The spawn point is the wheel's local position moved down half a radius and
					// back one radius; a radius of 0.4 gives 0.2 down and 0.4 back.
					Vector3 p = mKartControl.m_ColliderWheels[wheel].transform.localPosition;
					
					float r = mKartControl.m_ColliderWheels[wheel].radius;
					p.y -= r * 0.5f;
					p.z -= r;
					
					var ps = Utility.CreateInstance<ParticleSystem>(instance, mKartMaker.m_SkMeshCar.parent, p, sParticleDefaultRotation);
					cache[wheel] = ps;
				}
				
				mPlayingGfx[wheel] = cache[wheel];
				mPlayingGfx[wheel].Play();
			}
		}
	}

	/// <summary>
	/// Clearing the tag makes the next ground hit choose an effect again, even on the same surface.
	/// </summary>
	void StopGroundEffect(int wheel)
	{
		if (mPlayingGfx[wheel] != null)
		{
			mPlayingGfx[wheel].Stop();
			mPlayingGfx[wheel] = null;
			mLastWheelHitTag[wheel] = null;
		}
	}
}
