using UnityEngine;

public class DisableAfterSeconds : MonoBehaviour {
	
	[System.NonSerialized]public float mSeconds = 0;

	// Update is called once per frame
	protected virtual void Update () 
	{
		// Unlike DestroyAfterSeconds, this countdown keeps running while the game is paused.
		mSeconds -= Time.deltaTime;
		
		if(mSeconds <= 0)
			gameObject.SetActive(false);
	}
}
