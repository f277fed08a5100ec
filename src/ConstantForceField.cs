/*
 * Pushes rigidbodies whose tag matches m_TagMask with a fixed force given in this object's local
 * axes. It acts on whichever of the enter, stay and exit events the inherited flags enable. With
 * stay enabled, the force is applied every physics step, which gives a steady push.
 */
using UnityEngine;

/// <summary>
/// Only works when the rigidbody is not kinematic!!!
/// </summary>

public class ConstantForceField : TriggerBase
{
	public ForceMode m_ForceMode = ForceMode.Acceleration;
	public Vector3 m_RelativeForce;
	
	private Transform mTransform;
	
	void Start()
	{
		mTransform = this.transform;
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
		if (r.tag == m_TagMask)
		{
			// The local force is turned into world space on each call, so rotating the field also
			// rotates the push.
			r.AddForce(mTransform.TransformDirection(m_RelativeForce), m_ForceMode);		
		}
	}
}
