using UnityEngine;
using Xunit;

public class RulesTests
{
	[Fact]
	public void CoinsAreClampedAndKeptAcrossARestart()
	{
		Fresh.Start();
		PlayerArchives.Instance.Coins = -5;
		Assert.Equal(0, PlayerArchives.Instance.Coins);
		PlayerArchives.Instance.Coins = 120;
		PlayerArchives.Instance.saveUnlockLevel(1, 2);
		Fresh.SetStatic(typeof(PlayerArchives), "_instance", null);
		Assert.Equal(120, PlayerArchives.Instance.Coins);
		Assert.Equal(5, PlayerArchives.Instance.getUnlockLevel());
	}

	[Fact]
	public void WheelConfigClonedKeepsGeometryAndTuning()
	{
		KartConfig config = ScriptableObject.CreateInstance<KartConfig>();
		WheelCf wheel = new WheelCf();
		wheel.theName = "W1";
		wheel.referName = "Kart1";
		wheel.frontDiameter = 0.4f;
		wheel.wheelBaseName = "Base2";
		wheel.hasAxises = false;
		wheel.wheelWidthRatio = 1.5f;
		wheel.topSpeed = 123f;
		config.addWheelConfig(wheel);
		wheel.frontDiameter = 9f;

		WheelCf stored = config.getWheelConfig("W1", "Kart1");
		Assert.NotSame(wheel, stored);
		Assert.Equal(0.4f, stored.frontDiameter);
		Assert.Equal("Base2", stored.wheelBaseName);
		Assert.False(stored.hasAxises);
		Assert.Equal(1.5f, stored.wheelWidthRatio);
		Assert.Equal(123f, stored.topSpeed);
		Assert.Null(config.getWheelConfig("W1", "Kart2"));
	}
}
