/*
 * Once the intro animation stops playing, sends AfterCameraWalked to KartGameManager and destroys
 * itself so it fires only once.
 */
using UnityEngine;

public class CameraWalkCheck : MonoBehaviour 
{
	private Animation mAnimation;

	private void Start()
	{
		mAnimation = animation;
	}

	private void Update()
	{
		if (KartGameManager.sGamePause) return;

		if (!mAnimation.isPlaying)
		{
			KartGameManager.sInstance.SendMessage("AfterCameraWalked");
			// Just run once,:(
			Destroy(this);
		}
	}
}
