using System;
using UnityEngine;
using Xunit;

public class RewardTests
{
	// The calendar as earlier days left it: each day so many days ago marked attended.
	static void Attended(params int[] daysAgo)
	{
		foreach (int d in daysAgo)
		{
			DateTime day = DateTime.Now.AddDays(-d);
			string key = day.Year + "-" + day.Month;
			PlayerPrefs.SetString(key, PlayerPrefs.GetString(key, "") + (day.Day - 1) + "=1,");
		}
	}

	static void ToMainMenu()
	{
		Host.Click("btnStart");
		Host.Wait(0.1f);
	}

	[Fact]
	public void AttendancePaysItsStreakTierOnceADay()
	{
		Fresh.Start();
		Attended(1, 2);
		Fresh.Restart();
		ToMainMenu();
		Assert.True(Host.Click("btnAttend"));
		Host.Wait(0.5f);
		Assert.Equal(100, PlayerArchives.Instance.Coins);
		Transform today = Host.Find("UIDay_" + (DateTime.Now.Day - 1)).transform;
		Assert.True(today.Find("sprAttend").GetComponent<UISprite>().enabled);
		Assert.True(Host.Find("gift3Days").transform.Find("highlightBg").gameObject.activeSelf);
		Assert.False(Host.Find("gift9Days").transform.Find("highlightBg").gameObject.activeSelf);

		// A second start the same day: today stays marked and nothing more is paid.
		Fresh.Restart();
		ToMainMenu();
		Host.Click("btnAttend");
		Host.Wait(0.5f);
		Assert.Equal(100, PlayerArchives.Instance.Coins);
		Assert.True(Host.Find("UIDay_" + (DateTime.Now.Day - 1)).transform.Find("sprAttend").GetComponent<UISprite>().enabled);

		// A streak broken two days ago pays nothing; nine days in a row pay the next tier.
		Fresh.Start();
		Attended(2, 3, 4);
		Fresh.Restart();
		ToMainMenu();
		Host.Click("btnAttend");
		Host.Wait(0.5f);
		Assert.Equal(0, PlayerArchives.Instance.Coins);
		Fresh.Start();
		Attended(1, 2, 3, 4, 5, 6, 7, 8);
		Fresh.Restart();
		ToMainMenu();
		Host.Click("btnAttend");
		Host.Wait(0.5f);
		Assert.Equal(200, PlayerArchives.Instance.Coins);
		Assert.True(Host.Find("gift9Days").transform.Find("highlightBg").gameObject.activeSelf);
	}

	[Fact]
	public void AnEarnedAchievementIsClaimedOnce()
	{
		Fresh.Start();
		PlayerPrefs.SetInt("ach_achieveFlags", 1 << (int)AchievementManager.Achieve_Modes.arcadeMode);
		Fresh.Restart();
		ToMainMenu();
		Assert.True(Host.Click("btnAchievement"));
		Host.Wait(0.1f);
		Assert.Equal("UIAchievement", Application.loadedLevelName);
		Assert.Equal(Color.white, Host.Find("arcadeMode").transform.Find("spriteAchieve").GetComponent<UISprite>().color);
		Assert.Equal(Color.gray, Host.Find("timeMode").transform.Find("spriteAchieve").GetComponent<UISprite>().color);

		// Not earned: nothing to claim.
		Host.Click("timeMode");
		Assert.False(Host.Click("btnReceive"));
		Host.Hover("arcadeMode");
		Assert.Equal("Arcade Mode", Host.Find("txtAchName").GetComponent<UILabel>().text);
		Host.Click("arcadeMode");
		Assert.Equal("100", Host.Find("txtRewards").GetComponent<UILabel>().text);
		Assert.True(Host.Click("btnReceive"));
		Assert.Equal(100, PlayerArchives.Instance.Coins);
		Assert.False(Host.Click("btnReceive"));

		// Claimed stays claimed, also after a restart.
		Fresh.Restart();
		ToMainMenu();
		Host.Click("btnAchievement");
		Host.Wait(0.1f);
		Host.Click("arcadeMode");
		Assert.False(Host.Click("btnReceive"));
		Assert.Equal(100, PlayerArchives.Instance.Coins);
		Assert.True(Host.Click("btnBack"));
		Host.Wait(0.1f);
		Assert.Equal("UIMainMenu", Application.loadedLevelName);
	}
}
