/*
 * Plays a one-time break animation when a rigidbody tagged m_TagMask enters the trigger. The
 * collider is destroyed so it cannot fire again, and a sound plays at the body. A coroutine polls
 * each frame until the animation stops, then destroys the object.
 */
using System.Collections;

using UnityEngine;

public class PaintingEffect : MonoBehaviour
{
    public string m_TagMask = "Car";
    public string m_AniName = "Take 001";
    protected Animation mAnimation;
    protected Collider mCollider;

    protected void Start()
    {
        mAnimation = animation;
        mCollider = collider;
    }

    protected void OnTriggerEnter(Collider other)
    {
        Rigidbody r = other.attachedRigidbody;
        if (r.tag == m_TagMask)
        {
            mAnimation.Play(m_AniName);
            Destroy(mCollider);
            StartCoroutine(CheckAnimation());
            AudioManager.sInstance.PlaySound(r.position, AudioManager.sInstance.mAudioReference.sfx34_ice_block_broke);
        }
    }

    protected IEnumerator CheckAnimation()
    {
        while (mAnimation.isPlaying)
            yield return null;
        Destroy(gameObject);
    }
}
