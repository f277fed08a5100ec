/*
 * Sets the velocity of matching bodies along a fixed world direction to a chosen value, leaving
 * the perpendicular part untouched. It can also cross-fade an animation on this object.
 */
using UnityEngine;

public class ConstantVelocityChangeField : TriggerBase
{
	public Vector3 m_RelativeVelocity;
	public string m_Animation;

	private Vector3 mChangedVelocity;
	
	void Start()
	{
		// Computed once, so rotating the field after Start does not change the velocity it sets.
		this.mChangedVelocity = transform.TransformDirection(this.m_RelativeVelocity);
	}

	void OnTriggerEnter(Collider other)
	{
		if (m_TriggerEnter)
		{
			this.TriggerIt(other.attachedRigidbody);		
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		if (m_TriggerExit)
		{
			this.TriggerIt(other.attachedRigidbody);		
		}
	}
	
	void OnTriggerStay(Collider other)
	{
		if (m_TriggerStay)
		{
			this.TriggerIt(other.attachedRigidbody);		
		}
	}
	
	void OnCollisionEnter(Collision other)
	{
		if (m_TriggerEnter)
		{
			this.TriggerIt(other.rigidbody);	
		}
	}
	
	void OnCollisionExit(Collision other)
	{
		if (m_TriggerExit)
		{
			this.TriggerIt(other.rigidbody);	
		}
	}
	
	void OnCollisionStay(Collision other)
	{
		if (m_TriggerStay)
		{
			this.TriggerIt(other.rigidbody);	
		}
	}

	void TriggerIt(Rigidbody r)
	{
		if (r.tag == m_TagMask && !r.isKinematic)
		{
			Vector3 velo = r.velocity;
			Vector3 project = Vector3.Project(velo, this.mChangedVelocity);
			// Replaces the body's component along the target with the target itself; for example,
			// velocity (3,0,4) and target (0,0,10) give (3,0,10).
			r.velocity = velo - project + this.mChangedVelocity;

			if (!string.IsNullOrEmpty(m_Animation) && animation != null)
			{
				animation.CrossFade(m_Animation);
			}
		}
	}
}
