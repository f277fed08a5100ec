using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class DestroyAfterStop : MonoBehaviour {
	
	private ParticleSystem mPS;
	
	void Awake () 
	{
		// Uses the legacy component shortcut; RequireComponent keeps it non-null.
		mPS = particleSystem;
	}
	
	// Update is called once per frame
	protected virtual void Update () 
	{
		if(mPS.isStopped)
			Destroy(gameObject);
	}
}
