/*
 * Rolls the camera it sits on upside down and back as a timed effect. RotateReversed captures the
 * current local rotation and starts a state machine that LateUpdate drives. REVERSED lerps to a
 * 180° roll over m_Duration, WAITING holds, POSITIVE lerps back over m_Duration, and IDLE then
 * disables the component. Pause freezes the timer.
 */
using UnityEngine;

public class JackOnTheCamera : MonoBehaviour
{
	
	/// <summary>
    /// m_Duration 单程旋转过去用时
	/// rotate away for (sec)
	/// </summary>
	public float m_Duration;
	
	// camera transform
	private Transform mTransform;
	
	// rotating for (sec)
	private float mTime;
	
	// camera rotation target
	private Quaternion mTargetRotation;
	private Quaternion mThisRotation;
	
	private enum STATE
	{
		IDLE, POSITIVE, REVERSED, WAITING
	}
	private STATE mState;
	
	// waiting for this time away reversed event
	private float mWaitTime;
	
	private static readonly Quaternion sReversedRotation = Quaternion.Euler( 0f, 0f, 180f );
	private static readonly Quaternion sPositiveRotation = Quaternion.Euler( 0f, 0f, 0f );
	
	public void RotateReversed( float waiting )
	{
		if ( mTransform == null )
		{
			mTransform = transform;
		}
		mTime = 0f;
		mTargetRotation = sReversedRotation;
		// The lerp starts from the rotation at call time, so a call mid-turn continues from where
		// the camera is.
		mThisRotation = mTransform.localRotation;
		
		mState = STATE.REVERSED;
		// The waiting time covers the whole effect, so both turns are subtracted from it. Example:
		// waiting 5 s with m_Duration 0.5 s gives 0.5 s out, a 4 s hold and 0.5 s back.
		mWaitTime = waiting - 2f * m_Duration;
		
		enabled = true;
	}
	
	private void RotatePositive()
	{
		mTargetRotation = sPositiveRotation;
	}
	
	private void LateUpdate()
	{
		if ( KartGameManager.sGamePause )
		{ return; }
		
		mTime += Time.deltaTime;
		switch ( mState )
		{
		case STATE.POSITIVE:
		case STATE.REVERSED:
			
			float rate = mTime / m_Duration;
			if ( rate < 1f )
			{
				mTransform.localRotation = Quaternion.Lerp( mThisRotation, mTargetRotation, rate );
			}
			else
			{
				mTransform.localRotation = mTargetRotation;
				mTime = 0f;
				if ( mState == STATE.REVERSED )
				{
					// 从反转开始计时，满了正转
					mState = STATE.WAITING;
				}
				else
				{
					mState = STATE.IDLE;
					enabled = false;
				}
			}
			break;
		case STATE.WAITING:
			if ( mTime >= mWaitTime )
			{
				mTime = 0f;
				mTargetRotation = sPositiveRotation;
				mThisRotation = mTransform.localRotation;
				mState = STATE.POSITIVE;
			}
			break;
		}
	}
}
