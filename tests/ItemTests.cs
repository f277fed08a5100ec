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
