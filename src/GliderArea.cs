/*
 * Starts gliding on a body's KartEffect when it enters this area and ends gliding when it leaves.
 * Trigger and collision contacts are handled alike, and bodies without a KartEffect are ignored.
 */
using UnityEngine;

public class GliderArea : MonoBehaviour {
	
	void OnTriggerEnter(Collider other) {
		KartEffect effect = other.attachedRigidbody.GetComponent<KartEffect>();
		if(effect != null) {
			effect.BeginGlide();
		}
	}
	
	void OnTriggerExit(Collider other) {
		KartEffect effect = other.attachedRigidbody.GetComponent<KartEffect>();
		if(effect != null) {
			effect.EndGlide();
		}
	}
	
	void OnCollisionEnter(Collision other) {
		KartEffect effect = other.rigidbody.GetComponent<KartEffect>();
		if(effect != null) {
			effect.BeginGlide();
		}
	}
	
	void OnCollisionExit(Collision other) {
		KartEffect effect = other.rigidbody.GetComponent<KartEffect>();
		if(effect != null) {
			effect.EndGlide();
		}
	}
}
