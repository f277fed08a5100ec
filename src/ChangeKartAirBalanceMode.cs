/*
 * Switches a kart's in-air auto-balance behaviour to m_Mode when it enters this area; the mode
 * stays set after the kart leaves.
 */
using UnityEngine;

public class ChangeKartAirBalanceMode : MonoBehaviour
{
	public KartControl.AutoBalanceInAirMode m_Mode;
	
	void OnTriggerEnter(Collider other)
	{
		KartControl ctl = other.attachedRigidbody.GetComponent<KartControl>();
		if (ctl != null)
		{
			ctl.m_AutoBalanceInAir = m_Mode;
		}
	}
		
	void OnCollisionEnter(Collision other)
	{
		KartControl ctl = other.rigidbody.GetComponent<KartControl>();
		if (ctl != null)
		{
			ctl.m_AutoBalanceInAir = m_Mode;
		}	
	}
}
