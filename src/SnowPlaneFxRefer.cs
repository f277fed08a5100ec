/*
 * Sets the snow effect's emission rate to vertical speed × 15, capped at 150 (speed 4 gives 60).
 * When the effect stops, the component disables itself until SnowPlane turns it back on.
 */
using UnityEngine;

public class SnowPlaneFxRefer : MonoBehaviour
{
	[System.NonSerialized]
	public ParticleSystem mFx;
	
	KartControl mKartControl;
	void Start()
	{
		mKartControl = GetComponent<KartControl>();
	}
	
	
	void Update()
	{
		if( KartGameManager.sGamePause)
		{
			return;
		}
		
		if(mFx.isStopped)
		{
			this.enabled = false;
			mFx.Stop();
		}
		else
		{
			float speedFactor =	mKartControl.getVerticalSpeed * 15;
			if( speedFactor > 150)
			{
				speedFactor = 150;
			}
			
			mFx.emissionRate = speedFactor;
		}
	}
}
