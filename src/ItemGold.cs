/*
 * A gold pickup worth m_Count. Once touched, it raises the get-gold event on the body, hides its
 * renderers and colliders and plays effects on the kart. After 30 unpaused seconds it replaces
 * itself with a new instance chosen by Items.sGoldChoice. The static helpers parent a particle
 * copy to the kart's m_SkRole at a given height and can set its emission rate.
 */
using UnityEngine;

public class ItemGold : MonoBehaviour {
	
	const float cRebirthTime = 30;
	
	public int m_Count;
	public ParticleSystem m_AddEffect;
	
	bool			mHitted = false;
	float			mRebirthTime = 0;
	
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
		KartEventManager sourceManager = r.GetComponent<KartEventManager>();
		if(sourceManager != null && sourceManager.evtOnGetGold != null)
			sourceManager.evtOnGetGold(this.m_Count);
		mHitted = true;
		
		mRebirthTime = cRebirthTime;
		
		Renderer[] renderers = GetComponentsInChildren<Renderer>();
		Collider[] colliders = GetComponentsInChildren<Collider>();
		foreach(Renderer renderer in renderers)
			renderer.enabled = false;
		foreach(Collider collider in colliders)
			collider.enabled = false;
		
		enabled = true;
		
		KartMaker maker = r.GetComponent<KartMaker>();
		PlayGoldGetEffect(maker, m_Count);
		PlayEffect(maker, m_AddEffect, 1);
	}
	
	void Update() {
		if(KartGameManager.sGamePause)
			return;
		
		mRebirthTime -= Time.deltaTime;
		
		if(mRebirthTime <= 0) {
			Destroy(gameObject);
			Transform t = transform;
			Instantiate(Items.sGoldChoice.GetItem(), t.position, t.rotation);
		}
	}
	
	public static void PlayGoldGetEffect(KartMaker maker, int count) {
		// The emission rate is half the count, clamped to 15..200, using integer division. Count
		// 25 gives 12, which is raised to 15, and count 1000 gives 500, which is cut to 200.
		PlayGoldEffect(maker, Items.sItemAttr.m_GoldGetEffect, 1, Mathf.Clamp(count / 2, 15, 200));
	}
	
	public static void PlayGoldLoseEffect(KartMaker maker, int count) {
		PlayGoldEffect(maker, Items.sItemAttr.m_GoldLoseEffect, 0.1f, Mathf.Clamp(count / 2, 15, 200));
	}
	
	public static void PlayGoldEffect(KartMaker maker, ParticleSystem psfx, float up, float rate) {
		ParticleSystem ps = PlayEffect(maker, psfx, up);
		ps.emissionRate = rate;
	}
	
	public static ParticleSystem PlayEffect(KartMaker maker, ParticleSystem psfx, float up) {
		// Fills m_SkRole lazily from the first child of m_SkMeshRole, so later calls reuse it.
		if(maker.m_SkRole == null)
			maker.m_SkRole = maker.m_SkMeshRole.GetChild(0);
		ParticleSystem ps = Instantiate(psfx) as ParticleSystem;
		Transform t = ps.transform;
		t.parent = maker.m_SkRole;
		t.localPosition = new Vector3(0, up, 0);
		t.localRotation = Quaternion.Euler(90, 0, 0);
		return ps;
	}
}
