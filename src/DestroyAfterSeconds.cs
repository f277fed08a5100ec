using UnityEngine;

public class DestroyAfterSeconds : MonoBehaviour {
	
	/// <summary>
	/// Set by the spawner after Instantiate; left at zero, the object is destroyed on its first
	/// unpaused frame.
	/// </summary>
	[System.NonSerialized]public float mSeconds = 0;

	// Update is called once per frame
	protected virtual void Update () 
	{
		// Pausing freezes the countdown.
		if(KartGameManager.sGamePause)
			return;
		
		mSeconds -= Time.deltaTime;
		
		if(mSeconds <= 0)
			Destroy(gameObject);
	}
}
