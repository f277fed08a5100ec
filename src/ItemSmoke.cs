/*
 * When a rigidbody leaves the smoke, a kart with a KartScreenReference that is not invincible gets
 * its smoke mask shown for m_SmokeHitDuration seconds, and a sound plays.
 */
using UnityEngine;

public class ItemSmoke : MonoBehaviour {
	void OnTriggerExit(Collider other) {
		Do(other.attachedRigidbody);
	}

	void OnCollisionExit(Collision other) {
		Do(other.rigidbody);
	}

	void Do(Rigidbody other){
		if(other==null)
			return;
		KartScreenReference screenRef = other.GetComponent<KartScreenReference>();
		if (screenRef != null && !other.GetComponent<KartEffect>().isInvincibility) {
			screenRef.mSmokeMask.gameObject.SetActive(true);
			screenRef.mSmokeMask.mSeconds = Items.sItemAttr.m_SmokeHitDuration;
			AudioManager.sInstance.PlaySound(other.position, AudioManager.sInstance.mAudioReference.sfx24_trigger_smoke);
		}
	}
}
