/*
 * Adjusts the time-mode clock with an offset subtracted from the route controller's UseTime. Wall
 * hits, raised through the event manager, add one second, and clock pickups subtract three.
 */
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
		// A wall adds a second to the used time, at most once per kHitWallPunishInterval.
		if (Time.time - mLastHitWallTime < kHitWallPunishInterval)
		{
			return;
		}
		// mLastHitWallTime starts at 0, so wall hits in the first second of game time are also
		// ignored.
		mLastHitWallTime = Time.time;
		mModifiedTime -= 1;
		if (mTimeAnimation != null)
		{
			mTimeAnimation.PlayDecreaseEffect();
		}
		ItemGold.PlayEffect(GetComponent<KartMaker>(), Items.sItemAttr.m_TimeModeM1Effect, 1);
	}

	public void KartHitClock(ItemClock clock)
	{
		// A clock takes three seconds off the used time.
		mModifiedTime += 3;
		if (mTimeAnimation != null)
		{
			mTimeAnimation.PlayIncreaseEffect();
		}
		KartMaker maker = GetComponent<KartMaker>();
		ItemGold.PlayEffect(maker, Items.sItemAttr.m_ClockGetEffect, 1);
		ItemGold.PlayEffect(maker, Items.sItemAttr.m_TimeModeP3Effect, 1);
	}

	public float usedTime
	{
		get
		{
			// Example: a UseTime of 40 after two clocks and one wall hit (offset 5) reads 35. The
			// setter inverts this.
			return mRouteController.UseTime - mModifiedTime;
		}
		set
		{
			mRouteController.UseTime = value + mModifiedTime;
		}
	}
}
