/*
 * Starts a kart's boost when its rigidbody enters this area and ends it when it leaves, for both
 * trigger and solid colliders. Only bodies that carry a KartEffect are affected.
 */
using UnityEngine;

public class BoostArea : MonoBehaviour
{
	void OnTriggerEnter(Collider other)
	{
		KartEffect ke = other.attachedRigidbody.GetComponent<KartEffect>();
		if (ke != null)
		{
			ke.BeginBoost();
		}
	}

	void OnTriggerExit(Collider other)
	{
		KartEffect ke = other.attachedRigidbody.GetComponent<KartEffect>();
		if (ke != null)
		{
			ke.EndBoost();
		}
	}

	void OnCollisionEnter(Collision other)
	{
		KartEffect ke = other.rigidbody.GetComponent<KartEffect>();
		if (ke != null)
		{
			ke.BeginBoost();
		}	
	}

	void OnCollisionExit(Collision other)
	{
		KartEffect ke = other.rigidbody.GetComponent<KartEffect>();
		if (ke != null)
		{
			ke.EndBoost();
		}
	}
}
