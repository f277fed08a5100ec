/*
 * Plays water enter and leave sounds at the whale child's position, captured once in Start, scaled
 * by m_VolumeScale after distance attenuation and clamped to 1.
 */
using UnityEngine;

public class WhaleAudioManager : MonoBehaviour {

	Vector3 mWhalePosition;
	
	/// <summary>
	/// The scale multiplies attenuation before clamping. Example: attenuation 0.1 × 5 gives 0.5.
	/// </summary>
	public float m_VolumeScale = 5f;

	// Use this for initialization
	void Start () {

		mWhalePosition = transform.FindChild("jingyu").position;
	
	}

	private void EnterWater()
	{
		AudioManager.sInstance.PlaySound(mWhalePosition, AudioManager.sInstance.mAudioReference.sfx33_enter_water.m_Clip , m_VolumeScale);
	}

	private void LeaveWater()
	{
		AudioManager.sInstance.PlaySound(mWhalePosition, AudioManager.sInstance.mAudioReference.sfx32_leave_water.m_Clip , m_VolumeScale);
	}
}
