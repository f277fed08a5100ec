/*
 * Shows an underwater mask for the camera's followed kart. While the kart reports water nearby,
 * each LateUpdate casts a line from a very high point straight down to the camera, and a hit on
 * the masked layer counts as being underwater. The mask and the kart's inside-water state change
 * only when the result flips. Refresh must run again whenever the camera's target changes, and
 * m_WaterMask must be assigned before the first update.
 */
using UnityEngine;

public class BelowWaterEffect : MonoBehaviour {

	[System.NonSerialized]
	public GameObject m_WaterMask;

	public const float cVeryHighPosition = 1000f;

	private bool mBelow;
	
	private Transform mTransform;
	private KartVisual mKartVisual;

	void Start()
	{
		mBelow = false;

		Refresh();
	}

	public void Refresh()
	{
		mTransform = transform;
		
		KartControl target = GetComponent<CameraController>().target;
		mKartVisual = target.GetComponent<KartVisual>();
	}

	void LateUpdate()
	{
		// 游戏暂停
		if( KartGameManager.sGamePause)
			return ;

		if(mKartVisual.isWaterAround)
		{
			Vector3 pos = mTransform.position;
			Vector3 veryHighPos = new Vector3(pos.x, cVeryHighPosition, pos.z);

			// Only colliders in the layer mask 16 count as a hit.
			bool below = Physics.Linecast(veryHighPos, pos, 16);
			
			if( below != mBelow)
			{
				mBelow = !mBelow;
				m_WaterMask.SetActive(mBelow);
				
				mKartVisual.SetInsideWaterState(mBelow);
			}
		}
		else
		{
			if(m_WaterMask.activeSelf)
			{
				mBelow = false;
				m_WaterMask.SetActive(false);
				mKartVisual.SetInsideWaterState(false);
			}
		}
	}

	/// <summary>
	/// Sets the state straight from the cast without checking for a change, so the mask and kart
	/// are brought in line even if they had drifted apart.
	/// </summary>
	public void ResetWaterEffect()
	{
		if(mKartVisual.isWaterAround)
		{
			Vector3 pos = mTransform.position;
			Vector3 veryHighPos = new Vector3(pos.x, cVeryHighPosition, pos.z);
			
			mBelow = Physics.Linecast(veryHighPos, pos, 16);
			m_WaterMask.SetActive(mBelow);
			
			mKartVisual.SetInsideWaterState(mBelow);
		}
		else
		{
			if(m_WaterMask.activeSelf)
			{
				mBelow = false;
				m_WaterMask.SetActive(false);
				
				mKartVisual.SetInsideWaterState(false);
			}
		}
	}

	public bool isBelowWater{
		get
		{
			return mBelow;
		}
	}
}
