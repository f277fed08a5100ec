/*
 * Applies the same velocity replacement, but only to bodies already moving with the target
 * direction rather than against it.
 */
using UnityEngine;

public class ConstantVelocityDChangeField : TriggerBase
{
	public Vector3 m_RelativeVelocity;
	public float m_OffsetAngle = 45f;
	
	private Vector3 mChangedVelocity;
	
	void Start()
	{
		// Computed once at Start, in world space.
		mChangedVelocity = transform.TransformDirection(m_RelativeVelocity);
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
			Vector3 project = Vector3.Project(velo, mChangedVelocity);

			// The projection is parallel or opposite to the target, so the angle is about 0 or
			// 180. With the default of 45, a body moving at (0,0,-4) against a target of (0,0,10)
			// is left unchanged, while one at (0,0,4) becomes (0,0,10).
			if (Vector3.Angle(project, mChangedVelocity) < m_OffsetAngle)
			{
				r.velocity = velo - project + mChangedVelocity;
			}
		}
	}
}
