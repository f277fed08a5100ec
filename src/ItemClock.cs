/*
 * A pickup that hides its child renderers and colliders for 30 seconds after the first body
 * touches it, and tells that body's KartTimeMode. Do switches Update on. Update counts down while
 * unpaused, then restores everything and switches itself off, so it runs only while the clock is
 * hidden.
 */
using UnityEngine;

public class ItemClock : MonoBehaviour {
	
	const float cRebirthTime = 30;
	float m_RebirthTime = 0;
	
	Rigidbody mHittedPlayer;
	bool mHitted = false;

	void OnTriggerEnter (Collider other) {
		if(mHitted)
			return;
		Do(other.attachedRigidbody);
	}
	
	void OnCollisionEnter(Collision other) {
		if(mHitted)
			return;
		Do(other.rigidbody);
	}
	
	void Do(Rigidbody r) {
		mHitted = true;
		m_RebirthTime = cRebirthTime;
		enabled = true;
		mHittedPlayer = r;
		
		Renderer[] renderers = GetComponentsInChildren<Renderer>();
		Collider[] colliders = GetComponentsInChildren<Collider>();
		foreach(Renderer renderer in renderers)
			renderer.enabled = false;
		foreach(Collider collider in colliders)
			collider.enabled = false;
		
		KartTimeMode ktm = r.GetComponent<KartTimeMode>();
		if(ktm != null) {
			ktm.KartHitClock(this);
		}
	}
	
	void Update() {
		if(KartGameManager.sGamePause)
			return;
		
		m_RebirthTime -= Time.deltaTime;
		if(m_RebirthTime <= 0) {
			Renderer[] renderers = GetComponentsInChildren<Renderer>();
			Collider[] colliders = GetComponentsInChildren<Collider>();
			foreach(Renderer renderer in renderers)
				renderer.enabled = true;
			foreach(Collider collider in colliders)
				collider.enabled = true;
			mHitted = false;
			enabled = false;
			mHittedPlayer = null;
		}
	}
	
	/// <summary>
	/// Reading returns the last body and clears it, so each pickup is handed out at most once.
	/// </summary>
	public Rigidbody getAndClearLastHittedPlayer{
		get {
			Rigidbody ret = mHittedPlayer;
			mHittedPlayer = null;
			return ret;
		}
	}
}
