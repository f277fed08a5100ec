/*
 * Spawns waves of penguin animations when something on layer 14 enters or touches it. Each contact
 * adds m_PenguinCount pending waves, and LateUpdate spawns one penguin at every birth point per
 * wave, at most one wave per m_PenguinBirthInterval. Example: count 3 and interval 2 s give three
 * waves two seconds apart.
 */
using UnityEngine;

/**
 * 触发企鹅动画
 */
public class PenguinAniTrigger : MonoBehaviour
{
	public Transform[] m_PenguinBirthPoints;
	/// <summary>
	/// 总实体动画
	/// </summary>
	public Transform m_PenguinAniPrefab;
	public int m_PenguinCount;
	/// <summary>
	/// 动画产生频率
	/// </summary>
	public float m_PenguinBirthInterval;
	
	private int mRemainBirthCount;
	private float mLastBirthTime;
	
	private void Start()
	{
		mLastBirthTime = 0f;
		mRemainBirthCount = 0;
	}
	
	private void LateUpdate()
	{
		if ( mRemainBirthCount > 0 )
		{
			// mLastBirthTime starts at 0, so the first wave spawns at once unless Time.time is
			// still below the interval.
			float dif = Time.time - mLastBirthTime;
			if ( dif >= m_PenguinBirthInterval )
			{
				// 产生动画
				foreach ( Transform t in m_PenguinBirthPoints )
				{
					Transform penguin = GameObject.Instantiate( m_PenguinAniPrefab ) as Transform;
					penguin.parent = t;
					penguin.localPosition = Vector3.zero;
					penguin.localRotation = Quaternion.identity;
					penguin.localScale = Vector3.one;
					penguin.animation.Play( "PenguinAniCollection" );
				}
				--mRemainBirthCount;
				mLastBirthTime = Time.time;
			}
		}
	}
	
	private void OnTriggerEnter( Collider other )
	{
		if ( other.gameObject.layer == 14 )
		{ // Car
			mRemainBirthCount += this.m_PenguinCount;
		}
	}
	
	private void OnCollisionEnter( Collision other )
	{
		if ( other.collider.gameObject.layer == 14 )
		{ // Car
			mRemainBirthCount += this.m_PenguinCount;
		}
	}
}
