/*
 * Remembers this object's pose at Start; when R is released, it puts the object back there and
 * stops a dynamic body.
 */
using UnityEngine;

public class RecordPosAndRestart : MonoBehaviour
{
	public float m_RecordInterval = 1f;

	private KartControl mControl;
	private Transform mTransform;
	private Vector3 mRecordPosition;
	private Quaternion mRecordRotation;
	private float mRecordTime;

	void Start()
	{
		mControl = GetComponent<KartControl>();
		mTransform = transform;

		mRecordTime = Time.time;
		mRecordPosition = mTransform.position;
		mRecordRotation = mTransform.rotation;
	}
	
	void LateUpdate()
	{
		if (Input.GetKeyUp(KeyCode.R))
		{
			mTransform.position = mRecordPosition;
			mTransform.rotation = mRecordRotation;

			// Velocity is zeroed only for non-kinematic bodies.
			if (!rigidbody.isKinematic)
			{
				rigidbody.velocity = Vector3.zero;
			}
		}
	}
}
