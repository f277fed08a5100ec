/*
 * When a body with the matching tag leaves the trigger, this plays the inherited animation and
 * removes both colliders so no further contact fires. It also plays the break sound.
 */
using UnityEngine;

public class IceChipEffect : PaintingEffect
{
	public Collider m_ExtraCollider;

	protected void OnTriggerExit (Collider other)
	{
		Rigidbody r = other.attachedRigidbody;
		if(r.tag == m_TagMask)
		{
			mAnimation.Play(m_AniName);
			Destroy(mCollider);
			Destroy(m_ExtraCollider);
			StartCoroutine(CheckAnimation());
			AudioManager.sInstance.PlaySound(r.position, AudioManager.sInstance.mAudioReference.sfx34_ice_block_broke);
		}
	}
}
