/*
 * Spawns a laser at the launch point's pose, records that point and its root's rigidbody as owner,
 * then plays the laser sound.
 */
using UnityEngine;

public class ItemLaserGun : MonoBehaviour {
	public Transform m_LaunchPoint;
	
	public void LaunchLaser() {
		Vector3 pos = m_LaunchPoint.position;
		ItemLaser laser = Instantiate(Items.sItemAttr.m_LaserPrefab, pos, m_LaunchPoint.rotation) as ItemLaser;
		laser.mLaunchPoint = m_LaunchPoint;
		laser.mOwner = m_LaunchPoint.root.rigidbody;
		AudioManager.sInstance.PlaySound(pos, AudioManager.sInstance.mAudioReference.sfx26_laser_gun);
	}
}
