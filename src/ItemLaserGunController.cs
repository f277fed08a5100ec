/*
 * Counts mSeconds down each unpaused frame and shows it on the item UI when one is set. At zero it
 * ends the kart's laser-gun effect and removes only this component.
 */
using UnityEngine;

public class ItemLaserGunController : MonoBehaviour {
	[System.NonSerialized] public float mSeconds;
	[System.NonSerialized] public KartEffect mKartEffect;
	[System.NonSerialized] public ItemUIContainer mItemUIContainer;
	
	void Update () {
		if (KartGameManager.sGamePause) {
			return;
		}

		mSeconds -= Time.deltaTime;

		if (mItemUIContainer != null) {
			mItemUIContainer.UpdateCooldown(mSeconds);
		}

		if (mSeconds <= 0.0f) {
			mKartEffect.EndLaserGun();
			Destroy(this);
		}
	}
}
