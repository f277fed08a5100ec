using System.Collections;

using UnityEngine;

public class PaintingEffect : MonoBehaviour
{ // 1
    public string m_TagMask = "Car";
    public string m_AniName = "Take 001";
    protected Animation mAnimation;
    protected Collider mCollider;

    protected void Start()
    { // 2
        mAnimation = animation;
        mCollider = collider;
    } // 2

    /// <summary>
    /// The collider is destroyed on the first hit, so the break plays once; the object itself is
    /// removed only after the animation finishes.
    /// </summary>
    protected void OnTriggerEnter(Collider other)
    { // 2
        Rigidbody r = other.attachedRigidbody;
        if (r.tag == m_TagMask)
        { // 3
            mAnimation.Play(m_AniName);
            Destroy(mCollider);
            StartCoroutine(CheckAnimation());
            AudioManager.sInstance.PlaySound(r.position, AudioManager.sInstance.mAudioReference.sfx34_ice_block_broke);
        } // 3
    } // 2

    protected IEnumerator CheckAnimation()
    { // 2
        while (mAnimation.isPlaying)
            yield return null;
        Destroy(gameObject);
    } // 2
} // 1
