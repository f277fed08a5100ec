/*
 * Breaks the snowball the first time it touches a breaker-tagged object or a car, spawning a burst
 * effect and a sound. A car that is not invincible is also sent into a whirl. Trigger and
 * collision contacts both lead to Do, and the mHitted flag stops any later contact from acting a
 * second time.
 */
using UnityEngine;

public class BigSnowBall : MonoBehaviour
{
	public ParticleSystem m_PSExplodeEffect;
	public float m_HitDuration = 2f;
	public int m_HitWhirlCount = 3;

	private bool mHitted;

	void OnTriggerEnter(Collider other)
	{
		if (mHitted)
		{
			return;
		}

		Do(other.gameObject);
	}

	void OnCollisionEnter(Collision other)
	{
		if (mHitted)
		{
			return;
		}

		// Collision contacts without a rigidbody, such as static scenery, are ignored.
		Rigidbody r = other.rigidbody;
		if (r != null)
		{
			Do(other.rigidbody.gameObject);
		}
	}

	private void Do(GameObject go)
	{
		if (go.tag == "SnowBallBreaker")
		{
			this.BreakMe();
		}
		else if (go.tag == "Car")
		{
			this.BreakMe();

			KartVisual kv = go.GetComponent<KartVisual>();
			KartEffect ke = go.GetComponent<KartEffect>();

			if (kv != null && ke != null && !ke.isInvincibility)
			{
				kv.PlayWhirl(m_HitDuration, m_HitWhirlCount);
			}	
		}
	}

	private void BreakMe()
	{
		// Destroy is deferred to the end of the frame, so the transform below can still be read
		// for the effect and sound position.
		GameObject.Destroy(this.gameObject);

		Transform t = this.transform;
		Object.Instantiate(m_PSExplodeEffect, t.position, t.rotation);

		// Blocks any further contacts reported before the object is actually removed.
		mHitted = true;

		AudioManager.sInstance.PlaySound(t.position, AudioManager.sInstance.mAudioReference.sfx31_snow_ball_broke);
	}
}
