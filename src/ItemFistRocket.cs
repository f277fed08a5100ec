/*
 * A homing projectile that turns toward mTargetTransform at a capped rate, moves along its forward
 * axis and speeds up to a cap. Within one unit of the target it tosses the target unless
 * invincible, attaches a hit effect, removes the hint and reports to mOwner. It then destroys
 * itself. Without a target it climbs straight up instead.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemFistRocket : MonoBehaviour {
	
	[System.NonSerialized]public Transform mTargetTransform;
	[System.NonSerialized]public KartEventManager mOwner;
	[System.NonSerialized]public FistRocketHintEffect mHintEffect;
	
	Transform mTransform;
	float mSpeed;
	
	void Start ()
	{
		mTransform = transform;
		mSpeed = Items.sItemAttr.m_FistRocketMinSpeed;
	}
	
	void Update ()
	{
		if(KartGameManager.sGamePause)
			return;
		
		float dt = Time.deltaTime;
		
		if(mTargetTransform != null) {
			Vector3 p0 = mTargetTransform.position;
			Vector3 p1 = mTransform.position;
			
			Quaternion q0 = Quaternion.LookRotation(p0 - p1);
			float maxDegreesDelta = Items.sItemAttr.m_FistRocketMaxTurnSpeed * dt;
			mTransform.rotation = Quaternion.RotateTowards(mTransform.rotation, q0, maxDegreesDelta);
			
			Vector3 p = p1 + mSpeed * dt * mTransform.forward;
			mTransform.position = p;
			
			mSpeed = Items.sItemAttr.m_FistRocketAcceleration * dt + mSpeed;
			if(mSpeed > Items.sItemAttr.m_FistRocketMaxSpeed)
				mSpeed = Items.sItemAttr.m_FistRocketMaxSpeed;
			
			List<Transform> targets = new List<Transform>();
		
			// The hit test uses this frame's new position. When the target is invincible, the list
			// stays empty, but the owner still receives the event.
			if(Vector3.Distance(p, p0) < 1) {
				if(!mTargetTransform.GetComponent<KartEffect>().isInvincibility)
				{
					mTargetTransform.GetComponent<KartVisual>().PlayUpthrow(Items.sItemAttr.m_FistRocketHitDuration, 1);
					targets.Add(mTargetTransform);
				}
				
				ParticleSystem ps = Instantiate(Items.sItemAttr.m_FistRocketHitEffect) as ParticleSystem;
				Transform pst = ps.transform;
				pst.parent = mTargetTransform;
				pst.localPosition = Vector3.zero;
				pst.localRotation = Quaternion.Euler(-90, 0, 0);
				
				if(mHintEffect != null)
					Destroy(mHintEffect.gameObject);
				
				KartEventManager sourceManager = mOwner;
				if(sourceManager != null && sourceManager.evtOnItemHitEnemies != null)
					sourceManager.evtOnItemHitEnemies(typeof(Items.FistRocket), targets);
				
				Destroy(gameObject);
				
				AudioManager.sInstance.StopSound(mTransform, AudioManager.sInstance.mAudioReference.sfx21_rocket_loop);
				AudioManager.sInstance.PlaySound(mTargetTransform.position, AudioManager.sInstance.mAudioReference.sfx25_bomb_explode);
			}
		} else {
			// 目标消失
			mSpeed = Items.sItemAttr.m_FistRocketAcceleration * dt + mSpeed;
			mTransform.position += mSpeed * dt * Vector3.up;
			
			// With no target the rocket keeps accelerating while it rises. At the defaults,
			// starting from minimum speed, it bursts after about (25 - 10) / 5 = 3 seconds.
			if(mSpeed > Items.sItemAttr.m_FistRocketMaxSpeed) {
				ParticleSystem ps = Instantiate(Items.sItemAttr.m_FistRocketHitEffect) as ParticleSystem;
				Transform pst = ps.transform;
				pst.localPosition = mTransform.position;
				pst.localRotation = mTransform.rotation;
				Destroy(gameObject);
			}
		}
	}
}
