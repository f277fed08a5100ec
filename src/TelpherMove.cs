/*
 * Moves an object around the closed loop of a TelpherCable at m_Speed and makes karts it hits
 * whirl. Start places it m_StartDistance along the loop and sets the first target corner.
 * LateUpdate then moves toward that target each frame and turns onto the next segment when it
 * arrives. Cable points are converted with the cable's world matrix cached in Start, so later
 * moves of the cable are not followed.
 */
using UnityEngine;

/// <summary>
/// Runs in the editor too; the loop sound starts only in play mode.
/// </summary>
[ExecuteInEditMode]
public class TelpherMove : MonoBehaviour 
{
	public TelpherCable m_Cable;
	public float m_Speed;
    public float m_HitDuration = 1.0f;
    public int m_HitWhirlCount = 2;
	public float m_StartDistance;
	private int mCableIndex;
	private Vector3 mTargetPosition;
	private Transform mTransform;
	private Matrix4x4 mMxCableL2W;

	private void Start()
	{
		float distance = m_StartDistance;
		mTransform = transform;
		mMxCableL2W = m_Cable.transform.localToWorldMatrix;
		// Walks the segments to place the car m_StartDistance along the loop. A distance of the
		// loop's length or more goes round the loop again.
		float loopLength = 0f;
		for (int i = 0; i != m_Cable.m_Points.Length; i++)
			loopLength += Vector3.Distance(m_Cable.m_Points[i], m_Cable.m_Points[(i + 1) % m_Cable.m_Points.Length]);
		// For example, segments of 4, 3 and 5 make a loop of 12, and a start distance of 14
		// becomes 2, placing the object 2 along the first segment.
		distance %= loopLength;
		for (int i = 0; i != m_Cable.m_Points.Length; i++)
		{
			Vector3 here = m_Cable.m_Points[i];
			Vector3 there = m_Cable.m_Points[i == m_Cable.m_Points.Length - 1 ? 0 : (i + 1)];
			float distanceSpan = Vector3.Distance(here, there);
			if (distance > distanceSpan)
			{
				distance -= distanceSpan;
			}
			else
			{
				Vector3 direction = there - here;
				mTransform.position = mMxCableL2W.MultiplyPoint3x4(here + direction.normalized * distance);
				mTransform.rotation = Quaternion.LookRotation(mMxCableL2W.MultiplyVector(direction));
				mCableIndex = i;
				mTargetPosition = mMxCableL2W.MultiplyPoint3x4(there);
				break;
			}
		}
		if (Application.isPlaying)
            AudioManager.sInstance.PlaySound(mTransform, AudioManager.sInstance.mAudioReference.sfx39_cable_loop, -1.0f);
	}

	void LateUpdate()
	{
		Vector3 currentPosition = mTransform.position;
		Vector3 directionToTarget = mTargetPosition - currentPosition;
		float distanceThisUpdate = m_Speed * Time.deltaTime;
		float distanceToTarget = directionToTarget.magnitude;
		// On reaching the corner, the leftover step is laid along the next segment from its start;
		// only one corner is passed per frame.
		if (distanceThisUpdate >= distanceToTarget)
		{
			mCableIndex++;
			if (mCableIndex == m_Cable.m_Points.Length)
				mCableIndex = 0;
			Vector3 here = m_Cable.m_Points[mCableIndex];
			Vector3 there = m_Cable.m_Points[mCableIndex == m_Cable.m_Points.Length - 1 ? 0 : (mCableIndex + 1)];
			Vector3 direction = there - here;
			mTargetPosition = mMxCableL2W.MultiplyPoint3x4(there);
			mTransform.position = mMxCableL2W.MultiplyPoint3x4(here + direction.normalized * (distanceThisUpdate - distanceToTarget));
			mTransform.rotation = Quaternion.LookRotation(mMxCableL2W.MultiplyVector(direction));
		}
		else
		{
			mTransform.position = directionToTarget.normalized * distanceThisUpdate + currentPosition;
		}
	}

    private void OnTriggerEnter(Collider other)
    {
        Do(other.gameObject);
    }

    private void OnCollisionEnter(Collision other)
    {
        Rigidbody aRigidbody = other.rigidbody;
        if (aRigidbody != null)
        {
            // Looks up the tag and components on the GameObject that carries the rigidbody, not on
            // the collider that was hit.
            Do(other.rigidbody.gameObject);
        }
    }

    private void Do(GameObject go)
    {
        if (go.tag == "Car")
        {
            KartVisual visual = go.GetComponent<KartVisual>();
            KartEffect effect = go.GetComponent<KartEffect>();
            // Only objects tagged Car that have both KartVisual and KartEffect, and are not
            // invincible, are spun.
            if (visual != null && effect != null && !effect.isInvincibility)
                visual.PlayWhirl(m_HitDuration, m_HitWhirlCount);
        }
    }
}
