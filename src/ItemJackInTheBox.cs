/*
 * A placed trap that destroys itself on its first contact with a rigidbody. If that body has a
 * KartScreenReference and is not invincible, it reverses that kart's camera for the hit duration.
 * It also attaches a hit effect that lives exactly as long.
 */
using UnityEngine;

public class ItemJackInTheBox : MonoBehaviour {
	
	bool mHitted = false;
	
	void OnTriggerEnter (Collider other) {
		Do(other.attachedRigidbody);
	}
	
	void OnCollisionEnter(Collision other) {
		Do(other.rigidbody);
	}

	void Do (Rigidbody other) {
		if(other == null || mHitted)
			return;
		
		KartScreenReference ksr = other.GetComponent<KartScreenReference>();
		if(ksr != null) {
			// Set here to block further kart contacts before the deferred Destroy takes effect.
			mHitted = true;
			if(!other.GetComponent<KartEffect>().isInvincibility)
			{
				JackOnTheCamera jotc = ksr.mFollowedCamera.m_Camera.GetComponent<JackOnTheCamera>();
				jotc.RotateReversed(Items.sItemAttr.m_JackInTheBoxHitDuration);
				
				Transform t = ksr.transform;
				ParticleSystem ps = Instantiate(Items.sItemAttr.m_JackInTheBoxHitEffect) as ParticleSystem;
				Transform pst = ps.transform;
				pst.parent = t;
				pst.localPosition = Vector3.zero;
				pst.localRotation = Quaternion.Euler(-90, 0, 0);
				
				pst.GetComponent<DestroyAfterSeconds>().mSeconds = Items.sItemAttr.m_JackInTheBoxHitDuration;
				AudioManager.sInstance.PlaySound(transform.position, AudioManager.sInstance.mAudioReference.sfx19_trigger_JIB);
			}
		}
		
		Destroy(gameObject);
	}
}
