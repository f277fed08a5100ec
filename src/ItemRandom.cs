/*
 * Item pickup touched by a rigidbody. Karts with a KartEventManager get an item chosen from their
 * race rank and the kart count, sent through their get-item event. Any hit hides every child
 * renderer and collider and enables this component. Update then counts the 3 seconds down and, at
 * zero, shows them again and disables itself.
 */
using UnityEngine;

public class ItemRandom : MonoBehaviour {
	float m_RebirthTime=0;
	/// <summary>
	/// Blocks further hits until the pickup respawns.
	/// </summary>
	private bool mHitted = false;
	void OnTriggerEnter(Collider other) {
		if(mHitted)return;
			Do(other.attachedRigidbody);
	}

	void OnCollisionEnter(Collision other) {
		if(mHitted)return;
		Do(other.rigidbody);
	}

	private void Do(Rigidbody r){
		if (r == null)
			return;
		KartEventManager m = r.GetComponent<KartEventManager>();		
		if (m != null) {
			int playerCount = KartGameManager.sInstance.KartCount;
			int playerRank = r.GetComponent<NSRouteController>().Rank;
			
			Items.IUsable item = Items.ChooseItem(r.gameObject, playerRank, playerCount);
			
			m.evtOnGetItem(item);
		}

		mHitted = true;
		m_RebirthTime = 3;
		// Update only runs while the component is enabled, so this starts the respawn countdown.
		enabled = true;

		Renderer[] renderers = GetComponentsInChildren<Renderer>();
		Collider[] colliders = GetComponentsInChildren<Collider>();
		foreach(Renderer r1 in renderers)
			r1.enabled = false;
        foreach(Collider c1 in colliders)
			c1.enabled = false;

        {
			ParticleSystem particle = Instantiate(Items.sItemAttr.m_BubbleHitEffect) as ParticleSystem;
			Transform trans = particle.transform;
			trans.parent = r.transform;
			trans.localPosition = Vector3.zero;
			trans.localRotation = Quaternion.Euler(-90, 0, 0);
		}
		AudioManager.sInstance.PlaySound(r.position, AudioManager.sInstance.mAudioReference.sfx14_bubble);
	}

	void Update () {
		if (KartGameManager.sGamePause) {
			return;
		}
		
		m_RebirthTime -= Time.deltaTime;
		if( m_RebirthTime <=0){
			Renderer[] renderers = GetComponentsInChildren<Renderer>();
			Collider[] colliders = GetComponentsInChildren<Collider>();
			foreach(Renderer r in renderers)
				r.enabled = true;
			foreach(Collider c in colliders)
				c.enabled =true;
			mHitted = false;
			enabled = false;
		}
		
	}
}
