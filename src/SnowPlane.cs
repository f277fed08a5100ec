/*
 * While a collider with a rigidbody tagged "Car" stays inside, the car gets a SnowPlaneFxRefer
 * with a particle effect on first contact. After that the effect is re-enabled and restarted if it
 * had stopped.
 */
using UnityEngine;

public class SnowPlane : MonoBehaviour
{
	void OnTriggerStay(Collider other)
	{
		if( other.attachedRigidbody != null &&
		    other.attachedRigidbody.tag == "Car")
		{
			SnowPlaneFxRefer refer = other.attachedRigidbody.GetComponent<SnowPlaneFxRefer>();
			if(refer == null)
			{
				refer = other.attachedRigidbody.gameObject.AddComponent<SnowPlaneFxRefer>();
				refer.hideFlags = HideFlags.HideInInspector;
				refer.mFx = Utility.CreateInstance<ParticleSystem>(Items.sItemAttr.m_SfxBloom, other.attachedRigidbody.transform, Vector3.zero, KartVisual.sParticleDefaultRotation);
			}
			else
			{
				if(!refer.enabled)
				{
					refer.enabled = true;
					refer.mFx.Play();
				}
				// Rewinds playback on every stay, so the effect runs its full length from the last
				// contact.
				refer.mFx.time = 0;
			}
		}
	}
}
