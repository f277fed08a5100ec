/*
 * Works like the hard speed limit, but moves a matching body's speed toward m_Speed gradually, by
 * at most m_MaxDeltaMove per second, instead of jumping to it. The direction is kept and only the
 * magnitude changes, so it suits stay events, which run on every physics step.
 */
using UnityEngine;

public class ConstantSpeedSmoothLimitField : TriggerBase
{
	public enum LimitMethod
	{
		Max,
		Min,
		Set,
	}
	
	public float m_Speed;
	public LimitMethod m_LimitMethod;
	/// <summary>
	/// Rate of speed change in units per second, scaled by the frame time on each call.
	/// </summary>
	public float m_MaxDeltaMove = 1f;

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
						// For example, speed 20, target 15, rate 1 and a step of 0.02 s give 19.98
						// after one call; MoveTowards never overshoots the target.
						curSpeed = Mathf.MoveTowards(curSpeed, this.m_Speed, this.m_MaxDeltaMove * Time.deltaTime);
						r.velocity = curSpeed * velo.normalized;
					}
					break;
					
				case LimitMethod.Min:
					if (curSpeed < this.m_Speed)
					{
						curSpeed = Mathf.MoveTowards(curSpeed, this.m_Speed, this.m_MaxDeltaMove * Time.deltaTime);
						r.velocity = curSpeed * velo.normalized;
					}
					break;
					
				case LimitMethod.Set:
					// A body at rest stays at rest, because its normalized velocity is zero.
					curSpeed = Mathf.MoveTowards(curSpeed, this.m_Speed, this.m_MaxDeltaMove * Time.deltaTime);
					r.velocity = curSpeed * velo.normalized;
					break;
			}
			
		}
	}
}
