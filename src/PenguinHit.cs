/*
 * Throws a touching car upward when this object's animated parent is inside a height window,
 * unless the car is invincible. The check reads the parent's local z, and both bounds are
 * exclusive. With the defaults, a z of 0.1 or 7 does nothing, while 3 launches the car.
 */
using UnityEngine;

public class PenguinHit : MonoBehaviour
{
	public float m_HitDuration = 2f;
	public int m_HitWhirlCount = 3;
	public float m_CriticalHeightMin = 0.2f;
	public float m_CriticalHeightMax = 7f;

	private Transform m_AnimtedObject;
	
	void Start()
	{
		// The parent is the animated object whose local position Do tests.
		this.m_AnimtedObject = transform.parent;
	}

	void OnTriggerStay(Collider other)
	{
		Do(other.attachedRigidbody);
	}
	
	void OnCollisionStay(Collision other)
	{
		Do(other.rigidbody);
	}

	void Do(Rigidbody r)
	{		
		if (r != null && r.gameObject.tag == "Car")
		{
			Vector3 localPos = m_AnimtedObject.localPosition;
			if (localPos.z > m_CriticalHeightMin && localPos.z < m_CriticalHeightMax)
			{
				KartVisual kartVisual = r.GetComponent<KartVisual>();
				KartEffect kartEffect = r.GetComponent<KartEffect>();
		
				if (kartVisual != null && kartEffect != null && !kartEffect.isInvincibility)
				{
					kartVisual.PlayUpthrow(m_HitDuration, m_HitWhirlCount);
				}
			}	
		}
	}
}
