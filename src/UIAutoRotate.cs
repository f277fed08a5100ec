/*
 * Spins its transform every frame about its own forward or up axis at a steady rate. After moveTo,
 * it instead turns the transform toward a fixed local rotation. Update takes the frame time either
 * from the scaled Time.deltaTime or from an unscaled delta built by UpdateRealTimeDelta, whose
 * clock OnEnable restarts. The MoveTo mode stays in effect until reset brings back continuous
 * spinning.
 */
using UnityEngine;

public class UIAutoRotate : MonoBehaviour
{
	public enum RT_Mode
	{
		Forward,
		Up
	}           

	/// <summary>
	/// Chooses the axis used both for continuous spinning and for the target rotation that moveTo
	/// builds.
	/// </summary>
	public RT_Mode rotateMode;
	public bool ignoreTimeScale = true;
	public float speed = 10f;
	public bool clockwise = true;

	private float targetAngle;
	private float accSpeed = 20f;
	private Quaternion targetRotation = Quaternion.identity;

	private enum RT_Status
	{
		Normal,
		MoveTo
	}

	private RT_Status mStatus;

	private float mTimeStart;
	private float mTimeDelta;
	private float mActual;
	private bool mTimeStarted;
	private Transform mTransform;

	void Start()
	{
		mTransform = transform;
	}

	void Update()
	{
		float finalSpeed = speed;
		// The real-time path keeps the object turning even when Time.timeScale is zero.
		float deltaTime = ignoreTimeScale ? UpdateRealTimeDelta() : Time.deltaTime;//Time.deltaTime的效果

		if(mStatus == RT_Status.Normal)
		{
			finalSpeed = speed * deltaTime;
		}
		else if (mStatus == RT_Status.MoveTo)
		{
			finalSpeed = accSpeed * deltaTime;
		}

		// In MoveTo, finalSpeed caps the degrees turned per frame; accSpeed 20 over a 0.016 s
		// frame allows 0.32 degrees, and the rotation then holds at the target until reset.
		if(mStatus == RT_Status.MoveTo)
		{
			mTransform.localRotation = 
				Quaternion.RotateTowards(mTransform.localRotation, 
				                         targetRotation, 
				                         finalSpeed);
		}
		else
		{
			if(clockwise)
			{
				// Clockwise only flips the sign of the step angle handed to RotateAround.
				finalSpeed = -1 * finalSpeed;
			}

			if(rotateMode == RT_Mode.Forward)
			{
				mTransform.RotateAround(mTransform.position, mTransform.forward, finalSpeed);
			}
			else if (rotateMode == RT_Mode.Up)
			{
				mTransform.RotateAround(mTransform.position, mTransform.up, finalSpeed);
			}
		}
	}

	public void reset()
	{
		mStatus = RT_Status.Normal;
	}

	public void moveTo(float angle, float aSpeed)
	{
		accSpeed = aSpeed;

		// The target is built around a constant axis and applied as localRotation, so it is
		// relative to the parent; an angle of 0 returns to identity.
		if(rotateMode == RT_Mode.Forward)
		{
			targetRotation = Quaternion.AngleAxis(angle, Vector3.forward);
		}
		else if(rotateMode == RT_Mode.Up)
		{
			targetRotation = Quaternion.AngleAxis(angle, Vector3.up);
		}

		mStatus = RT_Status.MoveTo;
	}
	
	public float realTimeDelta { get { return mTimeDelta; } }

	void OnEnable() 
	{
		mTimeStarted = true;
		mTimeDelta = 0f;
		mTimeStart = Time.realtimeSinceStartup;
	}
	
	/// <summary>
	/// Adds the unscaled elapsed time, rounds it to whole milliseconds and carries the rounding
	/// remainder in mActual. For example, 0.01666 s yields a delta of 0.017 and carries -0.00034
	/// into the next frame. The 1 s clamp comes after the subtraction, so time beyond it after a
	/// long stall is dropped.
	/// </summary>
	float UpdateRealTimeDelta ()
	{
		if (mTimeStarted)
		{
			float curTime = Time.realtimeSinceStartup;
			float diff = curTime - mTimeStart;

			mActual += Mathf.Max(0f, diff);
			mTimeDelta = 0.001f * Mathf.Round(mActual * 1000f);
			mActual -= mTimeDelta;
			if (mTimeDelta > 1f) mTimeDelta = 1f;
			mTimeStart = curTime;
		}
		else
		{			
			mTimeStarted = true;
			mTimeStart = Time.realtimeSinceStartup;
			mTimeDelta = 0f;
		}
		return mTimeDelta;
	}

}
