/*
 * A laser drawn as a two-point LineRenderer in local space: its tip advances along local z and its
 * tail stays at most m_LaserMaxLength behind. The matrices are captured once in Start, so the beam
 * keeps its launch pose. Each unpaused frame it raycasts between the ends on layer 8 and spins
 * every hit kart except the owner. It then reports the list, possibly empty, to the owner.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemLaser : MonoBehaviour
{
	const int cMask = 1<<8;
	
	LineRenderer mLineRenderer;
	
	Matrix4x4 mMxLocal2World;
	Matrix4x4 mMxWorld2Local;
	
	Vector3 mPoint0;
	Vector3 mPoint1;
	
	RaycastHit[] mRaycastHits;
	
	[System.NonSerialized]public Rigidbody mOwner;
	[System.NonSerialized]public Transform mLaunchPoint;
	
	// Use this for initialization
	void Start () 
	{
		mLineRenderer = GetComponent<LineRenderer>();
		
		Transform t = transform;
		mMxLocal2World = t.localToWorldMatrix;
		mMxWorld2Local = t.worldToLocalMatrix;
		
		mPoint0 = Vector3.zero;
		mPoint1 = Vector3.zero;
		
		mLineRenderer.SetPosition(0, mPoint0);
		mLineRenderer.SetPosition(1, mPoint1);
	}
	
	void Update()
	{
		if(KartGameManager.sGamePause)
			return;
		
		// 激光移动
		float dt = Time.deltaTime;
		
		float dl = dt * Items.sItemAttr.m_LaserSpeed;
		mPoint1.z += dl;
		if(mPoint1.z >= Items.sItemAttr.m_LaserDistance) {
			mPoint1.z = Items.sItemAttr.m_LaserDistance;
			mPoint0.z += dl;
			if(mPoint0.z >= Items.sItemAttr.m_LaserDistance) {
				Destroy(gameObject);
			}
		} else if(mPoint1.z - mPoint0.z > Items.sItemAttr.m_LaserMaxLength) {
			mPoint0.z = mPoint1.z - Items.sItemAttr.m_LaserMaxLength;
		}
		Vector3 launchPos = mMxWorld2Local.MultiplyPoint3x4(mLaunchPoint.position);
		// Keeps the tail from lying behind the launch point's current position, expressed in the
		// launch-time local space. The beam therefore starts at the launcher as the launcher moves
		// forward.
		if(launchPos.z > mPoint0.z) mPoint0.z = launchPos.z;
		
		mLineRenderer.SetPosition(0, mPoint0);
		mLineRenderer.SetPosition(1, mPoint1);
		
		// 激光射线碰撞
		Vector3 p0 = mMxLocal2World.MultiplyPoint3x4(mPoint0);
		Vector3 p1 = mMxLocal2World.MultiplyPoint3x4(mPoint1);
		Vector3 p = p1 - p0;
		// RaycastAll returns every hit along the segment, not just the nearest, so one beam can
		// catch several karts in the same frame.
		mRaycastHits = Physics.RaycastAll (p0, p, p.magnitude, cMask);
		
		List<Transform> targets = new List<Transform>();
		foreach(RaycastHit info in mRaycastHits) {
			Rigidbody r = info.rigidbody;
			if(r != null && r != mOwner) {
				if(!r.GetComponent<KartEffect>().isInvincibility)
				{
					if(r.GetComponent<KartVisual>().PlayWhirl(Items.sItemAttr.m_LaserGunHitDuration, 4))
					{
						Transform t = r.transform;
						targets.Add(t);
						
						ParticleSystem ps = Instantiate(Items.sItemAttr.m_LaserGunHitEffect) as ParticleSystem;
						Transform pst = ps.transform;
						pst.parent = t;
						pst.localPosition = Vector3.zero;
						pst.localRotation = Quaternion.Euler(-90, 0, 0);
					}
				}
			}
		}
		
		KartEventManager sourceManager = mOwner.GetComponent<KartEventManager>();
		if(sourceManager != null && sourceManager.evtOnItemHitEnemies != null)
			sourceManager.evtOnItemHitEnemies(typeof(Items.LaserGun), targets);
	}
}
