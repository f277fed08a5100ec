/*
 * While a car stays in contact, this spins it with a whirl and attaches a hit effect to it, unless
 * the car is invincible.
 */
using UnityEngine;

public class ChomperHit : MonoBehaviour
{
	public float m_HitDuration = 1f;
	public int m_HitWhirlCount = 2;

	private Transform m_AnimtedObject;
	
	void Start()
	{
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
		// Stay callbacks fire every physics step while bodies touch, so a lasting contact calls
		// PlayWhirl and spawns another effect on each step.
		if (r != null && r.gameObject.tag == "Car")
		{
				KartVisual kartVisual = r.GetComponent<KartVisual>();
				KartEffect kartEffect = r.GetComponent<KartEffect>();
				
				if (kartVisual != null && kartEffect != null && !kartEffect.isInvincibility)
				{
					kartVisual.PlayWhirl(m_HitDuration, m_HitWhirlCount);
					
					DestroyAfterSeconds da = Utility.CreateInstance<DestroyAfterSeconds>(Items.sItemAttr.m_FxChomperHit, kartEffect.transform, Vector3.zero, KartVisual.sParticleDefaultRotation);
					// The effect's lifetime is set to the whirl duration.
					da.mSeconds = m_HitDuration;
				}
		}
	}
}
