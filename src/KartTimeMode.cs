using UnityEngine;

public class KartTimeMode : KartMonoBehaviour
{
	const float kHitWallPunishInterval = 1;

	float mModifiedTime;
	
	float mLastHitWallTime;

	[System.NonSerialized]
	public NSRouteController mRouteController;

	[System.NonSerialized]
	public TimeModeTimeAnimation mTimeAnimation;

	void Start()
	{
		mEventDispatcher.evtOnHitWall += KartHitWall;
	}

	void OnDestroy()
	{
		mEventDispatcher.evtOnHitWall -= KartHitWall;
	}

	public void KartHitWall(KartEffect effect)
	{
	}

	public void KartHitClock(ItemClock clock)
	{
	}

	/// <summary>
	/// The time shown is the route time less mModifiedTime; the setter adds the same amount back,
	/// so reading and then writing leaves it unchanged.
	/// </summary>
	public float usedTime
	{
		get
		{
			return mRouteController.UseTime - mModifiedTime;
		}
		set
		{
			mRouteController.UseTime = value + mModifiedTime;
		}
	}
}
