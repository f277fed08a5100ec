using UnityEngine;
using Xunit;

public class ItemTests
{
	static WeightedList<Items.IUsable> Table(Items.IUsable item)
	{
		WeightedList<Items.IUsable> table = new WeightedList<Items.IUsable>();
		table.Add(item, 1f);
		return table;
	}

	// A solo race on World1 with the camera walk skipped by a key, run until the karts may drive. The AI karts never
	// roll to use the items they pick up, so only the player's act.
	static GameObject Driving()
	{
		GameObject kart = Fresh.Race("World1", 0, 0);
		foreach (NSAICar ai in Object.FindObjectsOfType(typeof(NSAICar))) ai.useItemProp = 0f;
		Host.Wait(3f);
		Host.Press(KeyCode.Space);
		for (int i = 0; i < 500 && kart.GetComponent<KartControl>().isFreezing; i++) Host.Wait(Host.Frame);
		return kart;
	}

	// The player gets the item as a bubble hands it on, and the slot's spin runs out.
	static void Give(GameObject kart, Items.IUsable item)
	{
		kart.GetComponent<KartEventManager>().evtOnGetItem(item.Clone(kart));
		Assert.True(Until(() => Host.Find("m_Count") != null, 2f));
	}

	static bool Until(System.Func<bool> done, float seconds)
	{
		for (float t = 0f; t < seconds && !done(); t += Host.Frame) Host.Wait(Host.Frame);
		return done();
	}

	[Fact]
	public void ABubbleFillsTheSlotAndTheItemKeyUsesIt()
	{
		GameObject kart = Driving();
		// The player, last, draws from the last rank's table.
		Items.sLastRankItemChoice = Table(Items.sItemInvincibilityStar);
		KartEffect effect = kart.GetComponent<KartEffect>();
		// The AI karts are gone and the bubbles they took are back; the player drives straight into the row.
		Host.Wait(4.5f);
		Input.KeyDown(KeyCode.UpArrow, true);
		Assert.True(Until(() => Host.Find("m_Item") != null, 3f));
		Assert.True(Until(() => Host.Find("m_Count") != null, 2f));
		Assert.Contains("sprite m_Item: ItemInvincibilityStar\n", Host.Show());
		Assert.Contains("label m_Count: 1\n", Host.Show());
		Assert.False(effect.isInvincibility);

		Host.Press(KeyCode.X);
		Assert.True(effect.isInvincibility);
		// Not leading, so the star also speeds the kart up.
		Assert.Equal(28f, kart.GetComponent<KartControl>().m_MaxForwardSpeed);
		Assert.DoesNotContain("m_Item", Host.Show());
		Assert.NotNull(kart.transform.Find("InvincibilityStarEffect(Clone)"));
	}

	[Fact]
	public void TheTiresSpeedUpThreeTimesThenLeaveTheSlot()
	{
		GameObject kart = Driving();
		Give(kart, Items.sItemAccelerateTire);
		Assert.Contains("label m_Count: 3\n", Host.Show());
		KartControl control = kart.GetComponent<KartControl>();
		float top = control.m_MaxForwardSpeed;
		Input.KeyDown(KeyCode.UpArrow, true);
		Host.Wait(0.2f);

		Host.Press(KeyCode.X);
		Host.Wait(Host.Frame);
		Assert.Equal(32f, control.m_MaxForwardSpeed);
		Assert.True(kart.rigidbody.velocity.magnitude > top + 5f);
		Assert.Contains("label m_Count: 2\n", Host.Show());
		Host.Press(KeyCode.X);
		Assert.Contains("label m_Count: 1\n", Host.Show());
		Host.Press(KeyCode.X);
		Assert.DoesNotContain("m_Item", Host.Show());
		Assert.DoesNotContain("m_Count", Host.Show());
	}

	[Fact]
	public void AFistRocketThrowsTheKartItAimsAtAndCountsAnAttack()
	{
		GameObject kart = Driving();
		Input.KeyDown(KeyCode.UpArrow, true);
		// Faster than the AI, the player leads; the leader's rocket goes for the kart in second place.
		Assert.True(Until(() => kart.GetComponent<NSRouteController>().Rank == 0, 3f));
		Give(kart, Items.sItemFistRocket);
		Host.Press(KeyCode.X);
		Assert.DoesNotContain("m_Item", Host.Show());
		// The throw waits out the item's delay.
		Host.Wait(0.8f);
		Assert.Empty(Object.FindObjectsOfType(typeof(ItemFistRocket)));
		Assert.True(Until(() => Object.FindObjectsOfType(typeof(ItemFistRocket)).Length > 0, 0.5f));
		NSRouteController second = ((ItemFistRocket)Object.FindObjectsOfType(typeof(ItemFistRocket))[0]).mTargetTransform.GetComponent<NSRouteController>();
		Assert.NotSame(kart, second.gameObject);

		Assert.True(Until(() => second.GetComponent<KartVisual>().getScriptAnimationState == KartVisual.ScriptAnimationState.Upthrow, 5f));
		Assert.True(second.GetComponent<KartControl>().isFreezing);
		Assert.Equal(1, kart.GetComponent<NSRouteController>().AttackTimes);
		Assert.Equal(0, second.AttackTimes);
	}

	[Fact]
	public void SmokeCoversTheScreenOfAKartLeavingItForAMoment()
	{
		GameObject kart = Driving();
		Give(kart, Items.sItemSmoke);
		GameObject mask = KartGameManager.sInstance.m_SmokeMaskP1.gameObject;
		// The smoke lands behind the kart; backing out through it smokes the player's screen.
		Host.Press(KeyCode.X);
		Assert.True(Until(() => Object.FindObjectsOfType(typeof(ItemSmoke)).Length > 0, 1.5f));
		Input.KeyDown(KeyCode.DownArrow, true);
		Assert.False(mask.activeSelf);
		Assert.True(Until(() => mask.activeSelf, 4f));
		Assert.Contains("sprite SmokeMaskP1: smoke\n", Host.Show());
		Host.Wait(1f);
		Assert.False(mask.activeSelf);
	}

	[Fact]
	public void TheMagicCarpetCarriesTheKartAlongTheRouteAndSetsItDown()
	{
		GameObject kart = Driving();
		Input.KeyDown(KeyCode.UpArrow, true);
		Give(kart, Items.sItemMagicCarpet);
		NSRouteController route = kart.GetComponent<NSRouteController>();
		CameraController camera = KartGameManager.sInstance.m_CameraP1;
		Host.Press(KeyCode.X);
		Host.Wait(0.1f);
		Assert.True(kart.rigidbody.isKinematic);
		Assert.True(kart.GetComponent<KartControl>().isFreezing);
		Assert.True(kart.GetComponent<KartEffect>().isInvincibility);
		Assert.False(kart.GetComponent<DontThrough>().enabled);
		Assert.IsType<CameraFollowSmoothRun>(camera.follower);
		// The carpet rides m_MagicCarpetHeight (1.5) over the route.
		Assert.Equal(1.5f, kart.transform.position.y, 0.01f);
		float distance = route.Distance;

		Assert.True(Until(() => !kart.rigidbody.isKinematic, 8f));
		Assert.True(route.Distance > distance + 100f);
		Assert.InRange(kart.transform.position.y, 0f, 0.5f);
		Assert.False(kart.GetComponent<KartControl>().isFreezing);
		Assert.False(kart.GetComponent<KartEffect>().isInvincibility);
		Assert.True(kart.GetComponent<DontThrough>().enabled);
		Assert.IsType<CameraFollowCommonRun>(camera.follower);
	}

	[Fact]
	public void AThrowUsedAgainBeforeItsDelayGoesAtOnceAndStopsTheTimer()
	{
		GameObject kart = Fresh.Race("World1", 0, 0);
		Items.IUsable box = Items.sItemJackInTheBox.Clone(kart);
		// The first use arms the delay; a second throws at once, and the timer stops so it cannot use the box again.
		Assert.True(box.Use());
		Assert.True(kart.GetComponent<ItemDelayUse>().enabled);
		Assert.True(box.Use());
		Assert.False(kart.GetComponent<ItemDelayUse>().enabled);
	}

	[Fact]
	public void ItemsComeFromTheKartsRankTableAndAnEmptyTableGivesTheBomb()
	{
		GameObject kart = Fresh.Race("World1", 0, 0);
		Items.sFirstRankItemChoice = Table(Items.sItemSmoke);
		Items.sForwardRankItemChoice = Table(Items.sItemLaserGun);
		Items.sLaterRankItemChoice = Table(Items.sItemJackInTheBox);
		Items.sLastRankItemChoice = new WeightedList<Items.IUsable>();

		Items.IUsable first = Items.ChooseItem(kart, 0, 4);
		Assert.IsType<Items.Smoke>(first);
		Assert.NotSame(Items.sItemSmoke, first);
		Assert.IsType<Items.JackInTheBox>(Items.ChooseItem(kart, 1, 4));
		Assert.IsType<Items.LaserGun>(Items.ChooseItem(kart, 2, 4));
		Assert.IsType<Items.Bomb>(Items.ChooseItem(kart, 3, 4));

		// Picks follow the weights: 3 to 1.
		Items.sFirstRankItemChoice = Table(Items.sItemAccelerateTire);
		Items.sFirstRankItemChoice.Add(Items.sItemSmoke, 1f / 3f);
		int tires = 0;
		for (int i = 0; i < 400; i++) if (Items.ChooseItem(kart, 0, 4) is Items.AccelerateTire) tires++;
		Assert.InRange(tires, 240, 360);
	}
}
