/*
 * Holds a player's screen-side objects (camera, item slot and smoke mask) and can hand them over
 * to another kart.
 */
using UnityEngine;

public class KartScreenReference : KartMonoBehaviour
{
	[System.NonSerialized]
	public CameraController mFollowedCamera;
	
	[System.NonSerialized]
	public	ItemUIContainer	mItemSlot;
	
	//	烟雾屏幕
	[System.NonSerialized]
	public DisableAfterSeconds mSmokeMask;
	
	//	拷贝到另一个Player
	public void CloneTo(GameObject go)
	{
		if (gameObject == go)
		{
			return ;
		}
		
		KartScreenReference screenReference = go.GetComponent<KartScreenReference>();
		if (screenReference == null)
		{
			screenReference = go.AddComponent<KartScreenReference>();
		}
		CloneTo(screenReference);
	}
	
	public void CloneTo(KartScreenReference kartScreenRefer)
	{
		if (kartScreenRefer == this)
		{
			return ;
		}
		
		kartScreenRefer.mFollowedCamera = mFollowedCamera;
		kartScreenRefer.mItemSlot = mItemSlot;
		kartScreenRefer.mSmokeMask = mSmokeMask;
		
		// The camera now follows the target's KartControl. This component drops its references and
		// destroys itself, so the target owns them.
		mFollowedCamera.target = kartScreenRefer.GetComponent<KartControl>();
		mFollowedCamera = null;
		mItemSlot = null;
		mSmokeMask = null;
		
		Destroy(this);
	}
}
