/*
 * Raises the flower-jump event on a touching body's KartEventManager when one with a subscriber is
 * present. It plays the glider-expand sound at the contact either way.
 */
using UnityEngine;

public class FlowerJumpTrigger : MonoBehaviour 
{
	void OnTriggerEnter(Collider other)
	{
		KartEventManager lKEM = other.attachedRigidbody.GetComponent<KartEventManager>();
		if(lKEM!= null && lKEM.evtOnFlowerJump != null)
			lKEM.evtOnFlowerJump();
		AudioManager.sInstance.PlaySound(other.transform.position, AudioManager.sInstance.mAudioReference.sfx37_glider_expand);
	}
	
	void OnCollisionEnter(Collision other)
	{
		KartEventManager lKEM = other.rigidbody.GetComponent<KartEventManager>();
		if(lKEM!= null && lKEM.evtOnFlowerJump != null)
			lKEM.evtOnFlowerJump();
		AudioManager.sInstance.PlaySound(other.rigidbody.position, AudioManager.sInstance.mAudioReference.sfx37_glider_expand);
	}
}
