/*
 * Gives any kart entering this area a boost of m_Speed lasting m_Duration seconds; leaving the
 * area does not end the boost.
 */
using UnityEngine;

public class BoostAreaContinuing : MonoBehaviour
{
	public float m_Speed = 30f;
	public float m_Duration = 2f;
	void OnTriggerEnter(Collider other)
	{
		KartEffect ke = other.attachedRigidbody.GetComponent<KartEffect>();
		if (ke != null)
		{
			ke.BeginBoost(m_Speed, m_Duration);
		}
	}

	void OnCollisionEnter(Collision other)
	{
		KartEffect ke = other.rigidbody.GetComponent<KartEffect>();
		if (ke != null)
		{
			ke.BeginBoost(m_Speed, m_Duration);
		}	
	}
}
