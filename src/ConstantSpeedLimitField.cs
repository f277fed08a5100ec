/*
 * Limits the speed of matching non-kinematic bodies on the enabled contact events while keeping
 * their direction of travel.
 */
using UnityEngine;

public class ConstantSpeedLimitField : TriggerBase
{
	/// <summary>
	/// Max lowers speeds above m_Speed, Min raises speeds below it, and Set forces the speed to
	/// m_Speed in every case.
	/// </summary>
	public enum LimitMethod
	{
		Max,
		Min,
		Set,
	}

	public float m_Speed;
	public LimitMethod m_LimitMethod;
	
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
			float curSpeed = velo.magnitude;
			
			switch (this.m_LimitMethod)
			{
				case LimitMethod.Max:
					if (curSpeed > this.m_Speed)
					{
						// For example, a body moving at 20 with a cap of 15 keeps its heading but
						// leaves at 15.
						r.velocity = this.m_Speed * velo.normalized;
					}
					break;

				case LimitMethod.Min:
					if (curSpeed < this.m_Speed)
					{
						// A body at rest has a zero normalized velocity, so it stays at rest
						// instead of being pushed up to the minimum.
						r.velocity = this.m_Speed * velo.normalized;
					}
					break;

				case LimitMethod.Set:
					r.velocity = this.m_Speed * velo.normalized;
					break;
			}

		}
	}
}
