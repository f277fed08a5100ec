/*
 * Pushes the velocity of a non-kinematic rigidbody with the matching tag toward a set speed along
 * one world direction whenever it touches this object: at most, at least or exactly that speed.
 * Start turns m_RelativeVelocity into that world direction and speed once. Each contact callback
 * is gated by its inherited flag, and all of them pass the body to TriggerIt.
 */
using UnityEngine;

public class ConstantVelocityLimitField : TriggerBase {
	public Vector3 m_RelativeVelocity;
	public LimitMethod m_LimitMethod = LimitMethod.Max;
	
	private Vector3 mLimitedVelocityNormalized;
	private float mLimitedVelocityMagnitude;
	
	public enum LimitMethod {
		Max,
		Min,
		Set,
	}
	
	// Use this for initialization
	void Start () {
		mLimitedVelocityNormalized = transform.TransformDirection(m_RelativeVelocity);
		mLimitedVelocityMagnitude = mLimitedVelocityNormalized.magnitude;
		mLimitedVelocityNormalized.Normalize();
	}
	
	void OnTriggerEnter(Collider other) {
		if(m_TriggerEnter)
			TriggerIt(other.attachedRigidbody);
	}
	
	void OnTriggerExit(Collider other) {
		if(m_TriggerExit)
			TriggerIt(other.attachedRigidbody);
	}
	
	void OnTriggerStay(Collider other) {
		if(m_TriggerStay)
			TriggerIt(other.attachedRigidbody);
	}
	
	void OnCollisionEnter(Collision other) {
		if(m_TriggerEnter)
			TriggerIt(other.rigidbody);
	}
	
	void OnCollisionExit(Collision other) {
		if(m_TriggerExit)
			TriggerIt(other.rigidbody);
	}
	
	void OnCollisionStay(Collision other) {
		if(m_TriggerStay)
			TriggerIt(other.rigidbody);
	}
	
	void TriggerIt(Rigidbody r) {
		if(r.tag == m_TagMask && !r.isKinematic) {
			Vector3 currentVelocity = r.velocity;
			float gottenVelocity = Vector3.Dot(currentVelocity, mLimitedVelocityNormalized);
			switch(m_LimitMethod) {
			case LimitMethod.Max:
				if(gottenVelocity > mLimitedVelocityMagnitude) {
					// Adding (speed - projection) along the unit direction changes only that
					// component of the velocity. For example, with speed 10 and projection 14, Max
					// removes 4 along the direction and leaves sideways motion untouched.
					r.velocity = currentVelocity + (mLimitedVelocityMagnitude - gottenVelocity) * mLimitedVelocityNormalized;
				}
				break;
			case LimitMethod.Min:
				if(gottenVelocity < mLimitedVelocityMagnitude) {
					r.velocity = currentVelocity + (mLimitedVelocityMagnitude - gottenVelocity) * mLimitedVelocityNormalized;
				}
				break;
			case LimitMethod.Set:
				r.velocity = currentVelocity + (mLimitedVelocityMagnitude - gottenVelocity) * mLimitedVelocityNormalized;
				break;
			}
		}
	}
}
