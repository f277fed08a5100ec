/*
 * Holds one item for a delay and then calls its Use. Set starts the wait when the slot is empty
 * and cancels it when the same item is passed again, returning Usable. For any other item it
 * reports Occupied.
 */
using UnityEngine;

public class ItemDelayUse : MonoBehaviour 
{
	public enum Status {
		Occupied,
		Empty,
		Usable,
	}

	Items.IUsable mItem = null;
	float mRemainSeconds;
	
	public Status Set(Items.IUsable item, float delay) 
	{
		if(mItem == null)
		{
			mItem = item;
			mRemainSeconds = delay;
			enabled = true;
			return Status.Empty;
		}
		else if(mItem == item)
		{
			mItem = null;
			enabled = false;
			return Status.Usable;
		}
		return Status.Occupied;
	}
	
	void Update() {
		if(KartGameManager.sGamePause)
			return;
		
		mRemainSeconds -= Time.deltaTime;
		if(mRemainSeconds < 0)
		{
			enabled = false;
			mItem.Use();
		}
	}
}
