/*
 * A bomb that counts down through DestroyAfterSeconds and explodes on the frame its time runs out.
 * This happens before the inherited Destroy takes effect at the end of that frame. The blast
 * tosses every kart in range except the owner and invincible ones, then reports the hit list to
 * the owner.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemBomb : DestroyAfterSeconds
{
	[System.NonSerialized]public Transform mOwner;
	
	private bool mExploded = false;
	
	protected override void Update () 
	{
		base.Update();
		if(mSeconds <= 0 && !mExploded)
			Explode();
	}
	
	void Explode()
	{
		Transform t = transform;
		Vector3 v = t.position;
		Instantiate(Items.sItemAttr.m_BombExplodeEffect, v, Quaternion.Euler(-90, 0, 0));
		
		List<Transform> targets = new List<Transform>();
		
		foreach(NSRouteController r in KartGameManager.sInstance.Karts)
		{
			Transform tr = r.transform;
			if(tr != mOwner && !tr.GetComponent<KartEffect>().isInvincibility)
			{
				if(Vector3.Distance(v, tr.position) <= Items.sItemAttr.m_BombExplodeRange)
				{
					tr.GetComponent<KartVisual>().PlayUpthrow(Items.sItemAttr.m_BombHitDuration, 3);
					targets.Add(tr);
				}
			}
		}
		
		KartEventManager sourceManager = mOwner.GetComponent<KartEventManager>();
		if(sourceManager != null && sourceManager.evtOnItemHitEnemies != null)
			sourceManager.evtOnItemHitEnemies(typeof(Items.Bomb), targets);

		// Set after the report so Explode runs only once, even if Update runs again before
		// destruction.
		mExploded = true;
		AudioManager.sInstance.PlaySound(v, AudioManager.sInstance.mAudioReference.sfx25_bomb_explode);
	}
}
