/*
 * Drives a Rigidbody kart from throttle, steering, drift, handbrake and freeze inputs by applying
 * forces, rotations and velocity changes to the body. Public input methods only set aim values.
 * Update eases the live motor, steer and drift-deviation scales toward those aims. LateUpdate
 * raycasts down from every wheel to count ground contacts, and FixedUpdate uses that count to
 * choose between ground movement with friction and in-air balancing and steering, then caps speed.
 * Drift rotates the kart's working forward and right axes away from its transform, so speeds,
 * forces and friction are all measured in that skewed frame.
 */
using UnityEngine;

public class KartControl : KartMonoBehaviour
{
    /// <summary>
    /// Chooses how ApplyMovementInAir turns the nose toward the velocity. Horizontal looks along
    /// velocity with world up, HorizontalLerp also eases the kart's up toward world up, KeepUp
    /// keeps the kart's current up, and Off disables balancing.
    /// </summary>
    public enum AutoBalanceInAirMode
    {
        Off,
        Horizontal,
        HorizontalLerp,
        KeepUp
    }

    /// <summary>
    /// Below this speed an axis counts as stopped: ground steering is skipped, no friction is
    /// applied along that axis, and drift deviation stops growing.
    /// </summary>
    private const float kSleepSpeed = 0.03f;
    /// <summary>
    /// Balancing runs only when the angle between velocity and world up lies strictly between these
    /// bounds, so nearly vertical motion, for which a look rotation against world up degenerates,
    /// is skipped.
    /// </summary>
    private const float kInAirBalanceMinDeviationAngle = 5f;
    private const float kInAirBalanceMaxDeviationAngle = 175f;
    
    public Transform m_CenterOfMass;
    public WheelCollider[] m_ColliderWheels;
    /// <summary>
    /// Drive force is this value divided by forward speed, with the speed floored at 1, so at 20
    /// units/s full throttle gives 400000/20 = 20000 before scaling by the grounded-wheel fraction.
    /// </summary>
    public float m_Power = 400000f;
    public float m_BackPower = 50000f;
    public float m_DriftPower = 400000f;
    public float m_Steer = 45f;
    public float m_DriftMinSteer = 50f;
    public float m_DriftMaxSteer = 180f;
    public float m_DriftDeviation = 60f;
    /// <summary>
    /// These are per-second rates for easing the live scales toward their aims; with 2, the motor
    /// scale goes from 0 to 1 in half a second.
    /// </summary>
    public float m_MotorScaleDump = 2f;
    public float m_SteerScaleDump = 6f;
    public float m_DriftDeviationScaleDump = 1f;
    /// <summary>
    /// Adds this much longitudinal friction per unit of forward speed while the handbrake is held,
    /// still capped by the one-step stopping force.
    /// </summary>
    public float m_HandbrakeFactor = 10000f;
    public AutoBalanceInAirMode m_AutoBalanceInAir = AutoBalanceInAirMode.Horizontal;
    public float m_AutoBalanceInAirDump = 1f;
    public float m_InAirCheckRadius = 1.5f;
    public float m_AirSteer = 15f;
    
    /// <summary>
    /// Awake multiplies these by mass once; the vertical one is also multiplied by gravity, so mass
    /// 100, gravity 9.81 and 0.2 give about 196 of rolling resistance.
    /// </summary>
    public float m_HorizontalFrictionCoefficient = 2f;
    public float m_VerticalFrictionCoefficient = 0.2f;
    public float m_MaxForwardSpeed = 25f;
    public float m_MaxBackwardSpeed = 5f;
    /// <summary>
    /// Forward overspeed is pulled back by this many units per second, while backward overspeed is
    /// cut at once.
    /// </summary>
    public float m_SpeedRestrictionDump = 1f;
    /// <summary>
    /// When true, throttling against the current travel direction zeroes the velocity first, so the
    /// kart reverses instead of braking.
    /// </summary>
    public bool m_ImmediatelyReverse = true;

    private Transform mTransform;
    private Rigidbody mRigidbody;
    /// <summary>
    /// These live scales stay within [-1, 1] and are eased toward their Aim fields in Update; the
    /// input methods write only the Aim fields.
    /// </summary>
    private float mMotorScale;
    private float mMotorScaleAim;
    private float mSteerScale;
    private float mSteerScaleAim;
    /// <summary>
    /// Follows mSteerScale while drifting and decays to 0 otherwise; multiplied by
    /// m_DriftDeviation, it gives the yaw offset of the kinetic frame.
    /// </summary>
    private float mDriftDeviationScale;
    /// <summary>
    /// ResetSpeedLimit restores this baseline, so m_MaxForwardSpeed can be changed temporarily from
    /// outside.
    /// </summary>
    private float mCachedMaxForwardSpeed;
    private Vector3 mVelocity;
    private Vector3 mAngleVelocity;
    /// <summary>
    /// These are the kinetic forward and right axes: the transform's axes, rotated by the drift
    /// deviation every physics step.
    /// </summary>
    private Vector3 mVertical;
    private Vector3 mHorizontal;
    private float mVerticalSpeed;
    private float mHorizontalSpeed;
    private bool mDrifting;
    private bool mHandbraking;
    private bool mFreezing;
    private bool mCloseToGround;
    /// <summary>
    /// Accumulates only while no wheel touches ground but the body is within m_InAirCheckRadius of
    /// ground.
    /// </summary>
    private float mTurnOverDuration;
    private float mVerticalFriction;
    private float mHorizontalFriction;
    private float[] mWheelHitDistance;
    private Transform[] mColliderTransform;
    private RaycastHit[] mWheelHit;
    private bool[] mWheelHitted;
    private Ray mRay;
    private int mWheelHitCount;
    /// <summary>
    /// This is the fraction of wheels touching ground and it scales drive force and friction; 3
    /// hits out of 4 wheels gives 0.75.
    /// </summary>
    private float mWheelHitMotorFactor;

    protected override void Awake()
    {
        base.Awake();
        
        mTransform = transform;
        mRigidbody = rigidbody;
        mMotorScale = 0f;
        mMotorScaleAim = 0f;
        mSteerScale = 0f;
        mSteerScaleAim = 0f;
        mCachedMaxForwardSpeed = m_MaxForwardSpeed;
        mDrifting = false;
        mHandbraking = false;
        mFreezing = false;
        mCloseToGround = true;
        mTurnOverDuration = 0f;
        // Friction magnitudes are fixed here from the current mass and coefficients and are not
        // recomputed later.
        mVerticalFriction = mRigidbody.mass * -Physics.gravity.y * m_VerticalFrictionCoefficient;
        mHorizontalFriction = mRigidbody.mass * m_HorizontalFrictionCoefficient;
        mRigidbody.centerOfMass = m_CenterOfMass.localPosition;
        // OnDestroy removes this handler, so the dispatcher keeps no reference to a destroyed
        // kart.
        mEventDispatcher.evtAfterResetPosition += AfterResetPosition;
        mColliderTransform = new Transform[m_ColliderWheels.Length];
        mWheelHitDistance = new float[m_ColliderWheels.Length];
        mWheelHit = new RaycastHit[m_ColliderWheels.Length];
        mWheelHitted = new bool[m_ColliderWheels.Length];
        // A nonzero start makes physics treat the kart as grounded until the first LateUpdate
        // raycast.
        mWheelHitCount = 4;
        mWheelHitMotorFactor = 1f;

        for (int i = 0; i != m_ColliderWheels.Length; ++i)
        {
            mColliderTransform[i] = m_ColliderWheels[i].transform;
            // Each wheel ray reaches suspension travel plus wheel radius below the wheel's pivot.
            mWheelHitDistance[i] = m_ColliderWheels[i].suspensionDistance + m_ColliderWheels[i].radius;
            mWheelHitted[i] = true;
        }
    }
    
    void OnDestroy()
    {
        mEventDispatcher.evtAfterResetPosition -= AfterResetPosition;
    }
    
    void FixedUpdate()
    {
		if (KartGameManager.sGamePause) { return; }

        mVelocity = mRigidbody.velocity;
        mAngleVelocity = mRigidbody.angularVelocity;
        mVertical = mTransform.forward;
        mHorizontal = mTransform.right;
        
        // ApplyDrift must run before the dot products so that both speeds are taken along the
        // drift-rotated axes.
        ApplyDrift();

        mVerticalSpeed = Vector3.Dot(mVelocity, mVertical);
        mHorizontalSpeed = Vector3.Dot(mVelocity, mHorizontal);

        // While frozen, only friction acts, so the kart slows to a stop without drive force,
        // steering or speed limits.
        if (mFreezing)
        {
            ApplyFrictionOnGround();
        }
        else
        {
            if (mWheelHitCount > 0)
            {
                ApplyMovementOnGround();
                ApplyFrictionOnGround();
            }
            else
            {
                ApplyMovementInAir();
            }
            
            ApplySpeedRestriction();
        }
    }
    
    void Update()
    {
		if (KartGameManager.sGamePause) { return; }

        // Freezing also holds the eased scales at their current values.
        if (mFreezing)
        {
            return;
        }
        
        DumpScale();
    }
    
    void LateUpdate()
    {
		if (KartGameManager.sGamePause) { return; }

        // The ray follows the body's own down direction, so on a slope or tilted body it stays
        // aligned with the wheels.
        mRay.direction = -mTransform.up;
        mWheelHitCount = 0;

        for (int i = 0; i != m_ColliderWheels.Length; ++i)
        {
            mRay.origin = mColliderTransform[i].position;
            // The hit data is kept per wheel for GetWheelHit.
            mWheelHitted[i] = Physics.Raycast(mRay, out mWheelHit[i], mWheelHitDistance[i], 512);
            
            if (mWheelHitted[i])
            {
                ++mWheelHitCount;
            }
        }
        
        // For example, 2 grounded wheels out of 4 give 0.5, which halves drive force and friction.
        mWheelHitMotorFactor = (float)mWheelHitCount / (float)m_ColliderWheels.Length;

        if (mWheelHitCount > 0)
        {
            mCloseToGround = true;
            mTurnOverDuration = 0f;
        }
        else
        {
            // With no wheel contact, a sphere check decides whether the body still lies near
            // ground; only then does mTurnOverDuration grow, and otherwise it resets to 0.
            mCloseToGround = Physics.CheckSphere(mTransform.position, m_InAirCheckRadius, 512);
            mTurnOverDuration = mCloseToGround ? mTurnOverDuration + Time.deltaTime : 0f; 
        }
    }
    
    public void GoForward()
    {
        mMotorScaleAim = 1f;
    }
    
    public void GoBackward()
    {
        mMotorScaleAim = -1f;
    }
    
    public void StopGo()
    {
        mMotorScaleAim = 0f;
    }
    
    public void TurnLeft()
    {
        mSteerScaleAim = -1f;
    }
    
    public void TurnRight()
    {
        mSteerScaleAim = 1f;
    }
    
    public void StopTurn()
    {
        mSteerScaleAim = 0f;
    }
    
    public void BeginDrift()
    {
        mDrifting = true;
    }
    
    public void StopDrift()
    {
        mDrifting = false;
    }
    
    public void BeginHandBrake()
    {
        mHandbraking = true;
        // The live motor scale drops to 0 at once, and Update then eases it back toward the aim;
        // no drive force is applied while the handbrake is held.
        mMotorScale = 0f;
    }
    
    public void StopHandBrake()
    {
        mHandbraking = false;
    }
    
    public void BeginFreeze()
    {
        mFreezing = true;
    }
    
    public void StopFreeze()
    {
        mFreezing = false;
    }
    
    public void GoInput(float v)
    {
        mMotorScaleAim = Mathf.Clamp(v, -1f, 1f);
    }
    
    public void TurnInput(float v)
    {
        mSteerScaleAim = Mathf.Clamp(v, -1f, 1f);
    }

    private void ApplyMovementOnGround()
    {
        float t = Time.fixedDeltaTime;
        float vs = Mathf.Abs(mVerticalSpeed);
        
        // 方向
        if (mSteerScale != 0f)
        {
            Quaternion dq;
            
            if (mDriftDeviationScale != 0f)
            {
                // 漂移时有独立的方向取值范围，这个取值根据漂移角度的偏移程度在范围内插值
                float steer = Mathf.Lerp(m_DriftMinSteer, m_DriftMaxSteer, 1f - Mathf.Abs(mDriftDeviationScale));
                
                dq = Quaternion.Euler(0f, t * steer * mSteerScale, 0f);
            }
            else
            {
                dq = Quaternion.Euler(0f, t * m_Steer * mSteerScale, 0f);
            }

            // Below sleep speed the kart does not turn; when rolling backward the yaw is inverted,
            // so the nose swings the other way as a reversing car does.
            if (vs >= kSleepSpeed)
            {
                if (mVerticalSpeed > 0f)
                {
                    mRigidbody.MoveRotation(mTransform.rotation * dq);
                }
                else if (mVerticalSpeed < 0f)
                {
                    mRigidbody.MoveRotation(mTransform.rotation * Quaternion.Inverse(dq));
                }
            }
        }
        
        // 动力
        if (mMotorScale != 0f && !mHandbraking)
        {
            // Flooring the speed at 1 keeps force from blowing up near standstill; at 0.2 units/s
            // the force is m_Power instead of five times that.
            if (vs < 1f)
            {
                vs = 1f;
            }
            
            float force;
            
            if (mMotorScale > 0f)
            {
                if (mDrifting)
                {
                    force = mMotorScale * m_DriftPower / vs;
                }
                else
                {
                    force = mMotorScale * m_Power / vs;
                }
                
                if (m_ImmediatelyReverse && mVerticalSpeed < 0f)
                {
                    mVelocity = Vector3.zero;
                    mRigidbody.velocity = mVelocity;
                }
            }
            else
            {
                force = mMotorScale * m_BackPower / vs;
                
                if (m_ImmediatelyReverse && mVerticalSpeed > 0f)
                {
                    mVelocity = Vector3.zero;
                    mRigidbody.velocity = mVelocity;
                }
            }
            
            // Force is applied along the drift-rotated forward axis and shrinks with fewer
            // grounded wheels.
            mRigidbody.AddForce(force * mWheelHitMotorFactor * mVertical);
        }
    }

    private void ApplyFrictionOnGround()
    {
        float t = Time.fixedDeltaTime;
        bool moving = false;
        
        // 横向摩擦
        float hs = Mathf.Abs(mHorizontalSpeed);
        
        if (hs > kSleepSpeed)
        {
            // Friction is capped at mass*speed/dt, the force that would cancel this axis's speed
            // in one step, so it never reverses motion; mass 100, speed 0.1 and dt 0.02 give a cap
            // of 500.
            float max = mRigidbody.mass * hs / t;
            float force = mHorizontalFriction * mWheelHitMotorFactor;
            
            if (force > max)
            {
                force = max;
            }
            
            mRigidbody.AddForce(mHorizontal * (mHorizontalSpeed > 0f ? -force : force));
            
            moving = true;
        }
        
        // 纵向摩擦
        float vs = Mathf.Abs(mVerticalSpeed);
        
        if (vs > kSleepSpeed)
        {
            float max = mRigidbody.mass * vs / t;
            float force = mVerticalFriction * mWheelHitMotorFactor;

            if (mHandbraking)
            {
                force += vs * m_HandbrakeFactor;
            }
            
            if (force > max)
            {
                force = max;
            }
            
            mRigidbody.AddForce(mVertical * (mVerticalSpeed > 0f ? -force : force));
            
            moving = true;
        }
        
        // 如果物体要休眠，让物体静止下来
        if (mMotorScale == 0f && !mFreezing && !moving && !mRigidbody.isKinematic)
        {
            mRigidbody.velocity = Vector3.zero;
        }
    }

    private void ApplyMovementInAir()
    {
        float t = Time.fixedDeltaTime;
        Quaternion rotation = mTransform.rotation;
        bool rotationChanged = false;
        
        // Balancing needs full forward aim, distance from ground and nonzero velocity; each mode
        // closes t*dump of the gap per step, for example 2% at dump 1 and dt 0.02.
        if (mMotorScaleAim == 1f && !mCloseToGround && m_AutoBalanceInAir != AutoBalanceInAirMode.Off && mVelocity != Vector3.zero)
        {
            float deviation = Vector3.Angle(mVelocity, Vector3.up);
            
            if (deviation > kInAirBalanceMinDeviationAngle && deviation < kInAirBalanceMaxDeviationAngle)
            {
                switch (m_AutoBalanceInAir)
                {
                    case AutoBalanceInAirMode.Horizontal:
                        // 头部向速度方向旋转
                        Quaternion destLookRot = Quaternion.LookRotation(mVelocity);
                        
                        rotation = Quaternion.Lerp(mTransform.rotation, destLookRot, t * m_AutoBalanceInAirDump);
                        rotationChanged = true;
                        break;
                    case AutoBalanceInAirMode.HorizontalLerp:
                        // 头部向速度方向旋转
                        {
                            float d = t * m_AutoBalanceInAirDump;
                            // The up vector is slerped five times faster than the overall rotation
                            // lerp.
                            Vector3 destUpwards = Vector3.Slerp(mTransform.up, Vector3.up, d * 5f);
                            Quaternion destLookRot2 = Quaternion.LookRotation(mVelocity, destUpwards);
                            
                            rotation = Quaternion.Lerp(mTransform.rotation, destLookRot2, d);
                            rotationChanged = true;
                        }
                        break;
                    case AutoBalanceInAirMode.KeepUp:
                        Quaternion destLookRot3 = Quaternion.LookRotation(mVelocity, mTransform.up);
                        
                        rotation = Quaternion.Lerp(mTransform.rotation, destLookRot3, t * m_AutoBalanceInAirDump);
                        rotationChanged = true;
                        break;
                }
            }
        }
        
        // 根据操作转向
        if (mSteerScale != 0f && !mRigidbody.isKinematic)
        {
            // The velocity is yawed by the same rotation as the body, so the travel direction
            // turns along with the nose.
            Quaternion deltaRot = Quaternion.Euler(0f, t * m_AirSteer * mSteerScale, 0f);
            
            rotation = rotation * deltaRot;
            mVelocity = deltaRot * mVelocity;
            mRigidbody.velocity = mVelocity;
            rotationChanged = true;
        }
        
        // 旋转
        if (rotationChanged)
        {
            mRigidbody.MoveRotation(rotation);
        }
    }
    
    private void ApplyFrictionInAir()
    {
    }
    
    private void ApplyDrift()
    {
        if (mDriftDeviationScale != 0f)
        {
            // Because of the negative sign, a deviation scale of +1 (steering right) yaws the axes
            // 60 degrees left, so the kart travels off to one side of where it points.
            Quaternion deviation = Quaternion.Euler(0f, -mDriftDeviationScale * m_DriftDeviation, 0f);
            mVertical = deviation * mVertical;
            mHorizontal = deviation * mHorizontal;
        }
    }
    
    private void DumpScale()
    {
        float t = Time.deltaTime;

        if (mMotorScale != mMotorScaleAim)
        {
            mMotorScale = Mathf.MoveTowards(mMotorScale, mMotorScaleAim, t * m_MotorScaleDump);
        }
        
        if (mSteerScale != mSteerScaleAim)
        {
            mSteerScale = Mathf.MoveTowards(mSteerScale, mSteerScaleAim, t * m_SteerScaleDump);
        }
        
        // Deviation grows toward the steer scale only while drifting, grounded, moving forward and
        // throttling forward; otherwise it decays to 0 at the same rate, for example in one second
        // at rate 1.
        if (mDrifting && mWheelHitCount > 0 && mVerticalSpeed > kSleepSpeed && mMotorScaleAim > 0f)
        {
            if (mDriftDeviationScale != mSteerScale)
            {
                mDriftDeviationScale = Mathf.MoveTowards(mDriftDeviationScale, mSteerScale, t * m_DriftDeviationScaleDump);
            }
        }
        else if (mDriftDeviationScale != 0f)
        {
            mDriftDeviationScale = Mathf.MoveTowards(mDriftDeviationScale, 0f, t * m_DriftDeviationScaleDump);
        }
    }

    /// <summary>
    /// The aim values are kept, so held inputs ease back in after a reset.
    /// </summary>
    private void AfterResetPosition()
    {
        mMotorScale = 0f;
        mSteerScale = 0f;
        mDriftDeviationScale = 0f;
        mTurnOverDuration = 0f;
    }
    
    private void ApplySpeedRestriction()
    {
        if (!mRigidbody.isKinematic)
        {
            if (mVerticalSpeed > m_MaxForwardSpeed)
            {
                // Only the component along the kinetic forward axis is changed; at 30 with a max
                // of 25, rate 1 and dt 0.02, the speed becomes 29.98.
                float v = Mathf.MoveTowards(mVerticalSpeed, m_MaxForwardSpeed, Time.fixedDeltaTime * m_SpeedRestrictionDump);
                mVelocity = mVelocity - mVertical * (mVerticalSpeed - v);
                mRigidbody.velocity = mVelocity;
            }
            else if (mVerticalSpeed < -m_MaxBackwardSpeed)
            {
                // Backward overspeed is clamped exactly; at -7 with a max of 5, subtracting
                // forward*(-2) leaves -5.
                mVelocity = mVelocity - mVertical * (mVerticalSpeed + m_MaxBackwardSpeed);
                mRigidbody.velocity = mVelocity;
            }
        }
    }

    public Quaternion getVerticalDeviation
    {
        // Returns the same yaw that ApplyDrift applies, so callers can rebuild the kinetic frame.
        get { return Quaternion.Euler(0f, -mDriftDeviationScale * m_DriftDeviation, 0f); }
    }

    public Vector3 getKineticsForward
    {
        get { return mVertical; }
    }
    
    public bool isOnGround
    {
        get { return mWheelHitCount > 0; }
    }
    
    public float getVerticalSpeed
    {
        get { return mVerticalSpeed; }
    }
    
    public float getDriftDeviationScale
    {
        get { return mDriftDeviationScale; }
    }
    
    public float getSteerAngle
    {
        // This uses m_Steer even while drifting, when ground steering actually uses the drift
        // steer range.
        get { return mSteerScale * m_Steer; }
    }
    
    public float getSteerScale
    {
        get { return mSteerScale; }
    }
    
    public void ResetSteerScale()
    {
        mSteerScale = 0f;
    }
    
    public float getMotorScaleAim
    {
        get { return mMotorScaleAim; }
    }
    
    public bool isBraking
    {
        get { return mHandbraking; }
    }
    
    public bool isFreezing
    {
        get { return mFreezing; }
    }
    
    public bool isDriftInput
    {
        get { return mDrifting; }
    }
    
    /// <summary>
    /// Reports the result of the last LateUpdate raycast; whichWheel must be a valid index into
    /// m_ColliderWheels.
    /// </summary>
    public bool GetWheelHit(int whichWheel, out RaycastHit hit, out float distance, out Vector3 wheelForward)
    {
        hit = mWheelHit[whichWheel];
        distance = mWheelHitDistance[whichWheel];
        wheelForward = mColliderTransform[whichWheel].forward;
        return mWheelHitted[whichWheel];
    }
    
    public void ResetSpeedLimit()
    {
        m_MaxForwardSpeed = mCachedMaxForwardSpeed;
    }
    
    /// <summary>
    /// Also updates the baseline, so later ResetSpeedLimit calls return to this speed.
    /// </summary>
    public void PermanentlyModifyMaxForwardSpeed(float speed)
    {
        m_MaxForwardSpeed = speed;
        mCachedMaxForwardSpeed = speed;
    }

    public float getTurnOverDuration
    {
        get { return mTurnOverDuration; }
    }
    
    public void ResetTurnOverDuration()
    {
        mTurnOverDuration = 0f;
    }
    
    public void ResetMotorScale()
    {
        mMotorScale = 0f;
    }
}
