/*
 * Launches a new snowball from this object's pose every m_SpawnInterval seconds, moving along the
 * local forward axis and spinning about the local right axis. The first spawn comes one interval
 * after Start; an interval of zero spawns every frame.
 */
using UnityEngine;

public class BigSnowBallSpawner : MonoBehaviour
{
	public Rigidbody m_BigSnowBallPrefab;
	public float m_InitSpeed;
	public float m_RotationSpeed;
	public float m_SpawnInterval;

	private Transform mTransform;
	private float mLastTime;
	
	void Start()
	{
		mTransform = transform;

		mLastTime = Time.time;
	}
	
	void Update()
	{
		float curTime = Time.time;
		if ((curTime - mLastTime) >= m_SpawnInterval)
		{
			Rigidbody currRigid = (Rigidbody)Object.Instantiate(m_BigSnowBallPrefab, mTransform.position, mTransform.rotation);

			currRigid.velocity = mTransform.forward * m_InitSpeed;
			currRigid.angularVelocity = mTransform.right * m_RotationSpeed;

			mLastTime = curTime;
		}
	}
}
