/*
 * Tests for the key-binding popup and for saved progress, driven through Host clicks and key
 * presses on named objects. Each test starts from Fresh.Start or Fresh.Race, so forward is bound
 * to the up arrow. One test sends a saved rebinding into a race. Another checks that a conflict
 * swaps keys and that leaving without saving discards edits. The last checks that coins, parts,
 * unlocks, achievements, attendance and keys come back through PlayerPrefs after Fresh.Restart.
 */
using System;
using BombItLocalization;
using UnityEngine;
using Xunit;

public class KeyTests
{
	/// <summary>
	/// Reads the UILabel text of the object with that name, so the label must exist; a check for
	/// absence uses Host.Find directly.
	/// </summary>
	static string Text(string label) { return Host.Find(label).GetComponent<UILabel>().text; }

	// Click a binding, then type the key it captures.
	static void Rebind(string binding, KeyCode key)
	{
		// A click that misses the binding fails here, before the key is sent to a binding that is
		// not capturing.
		Assert.True(Host.Click(binding));
		Host.Press(key);
	}

	[Fact]
	public void AKeyReboundInThePauseMenuDrivesTheKart()
	{
		GameObject kart = Fresh.Race("World1", 0, 0);
		Host.Press(KeyCode.Escape);
		Assert.True(Host.Click("btnPauseHowToPlay"));
		Host.Wait(0.1f);
		Assert.Equal("↑", Text("txtForward"));
		Rebind("keyForward", KeyCode.W);
		Assert.Equal("W", Text("txtForward"));
		Assert.True(Host.Click("btnSaveKeys"));
		Assert.True(Host.Click("btnHowtoplayBack"));
		Assert.Null(Host.Find("UIHowtoplay(Clone)"));
		Assert.True(Host.Click("btnResume"));
		// The rebinding reaches PlayerPrefs as the key's int value under "ICPFW" only once
		// btnSaveKeys is clicked.
		Assert.Equal((int)KeyCode.W, PlayerPrefs.GetInt("ICPFW"));

		// A key skips the intro; then the old key no longer drives and the new one does.
		KartControl control = kart.GetComponent<KartControl>();
		// Up to 50 presses spaced 0.2 s apart, about ten seconds, until the kart is no longer
		// frozen.
		for (int i = 0; i < 50 && control.isFreezing; i++) { Host.Press(KeyCode.Return); Host.Wait(0.2f); }
		Vector3 start = kart.transform.position;
		Input.KeyDown(KeyCode.UpArrow, true);
		Host.Wait(1f);
		Input.KeyUp(KeyCode.UpArrow);
		// Under half a metre after a second on the up arrow shows the old key was unbound, not
		// just slow.
		Assert.True(Vector3.Distance(start, kart.transform.position) < 0.5f);
		Input.KeyDown(KeyCode.W, true);
		Host.Wait(1f);
		Assert.True(kart.transform.position.z - start.z > 3f);
	}

	[Fact]
	public void AConflictSwapsKeysAKeyWithoutANameIsRefusedAndBackDiscards()
	{
		Fresh.Start();
		Assert.True(Host.Click("btnHowToPlay"));
		Host.Wait(0.1f);
		// Forward takes drift's key; drift gets forward's old one.
		Rebind("keyForward", KeyCode.Space);
		Assert.Equal("Space", Text("txtForward"));
		Assert.Equal("↑", Text("txtDrift"));
		// A key with no name leaves the binding capturing and shows the hint.
		Assert.Equal("", Text("errHint"));
		Rebind("keyLeft", (KeyCode)314);
		Assert.Equal(L.LB_ERR_HINT, Text("errHint"));
		// While the binding is still capturing, txtLeft is gone; the next named key, Q, completes
		// it.
		Assert.Null(Host.Find("txtLeft"));
		Host.Press(KeyCode.Q);
		Assert.Equal("Q", Text("txtLeft"));

		// Back without saving: the game keeps its keys, and the popup opens on them again.
		Assert.True(Host.Click("btnHowtoplayBack"));
		// The live config and PlayerPrefs both still hold the defaults after back.
		Assert.Equal(KeyCode.UpArrow, InputConfig.sPlayerInputConfig.mMotorForward);
		Assert.False(PlayerPrefs.HasKey("ICPFW"));
		Assert.True(Host.Click("btnHowToPlay"));
		Assert.Equal("↑", Text("txtForward"));
		Assert.Equal("Space", Text("txtDrift"));
		Assert.Equal("←", Text("txtLeft"));
	}

	[Fact]
	public void ProgressIsKeptAcrossARestart()
	{
		Fresh.Start();
		PlayerArchives.Instance.Coins = 345;
		AchievementManager.Instance.doneWheel(2);
		PlayerArchives.Instance.saveUnlockLevel(1, 1);
		AchievementManager.Instance.setAchieve(AchievementManager.Achieve_Modes.goldMode);
		// Archives are loaded before markAttend, which returns true on the first attendance of the
		// day and false after the restart.
		PlayerArchives.Instance.loadArchives();
		Assert.True(PlayerArchives.Instance.markAttend());
		Assert.True(Host.Click("btnHowToPlay"));
		Host.Wait(0.1f);
		Rebind("keyItem", KeyCode.Q);
		Assert.True(Host.Click("btnSaveKeys"));

		Fresh.Restart();
		Assert.Equal(345, PlayerArchives.Instance.Coins);
		// doneWheel(2) owns wheel 2 only; wheel 1 stays unowned.
		Assert.Equal(1, AchievementManager.Instance.AchParts.hasWheel(2));
		Assert.Equal(0, AchievementManager.Instance.AchParts.hasWheel(1));
		Assert.Equal(4, PlayerArchives.Instance.getUnlockLevel());
		Assert.Equal(1, AchievementManager.Instance.hasAchieve(AchievementManager.Achieve_Modes.goldMode));
		PlayerArchives.Instance.loadArchives();
		// MarksFromNow(0) is indexed by day of month minus one, so this reads today's mark.
		Assert.Equal(PlayerArchives.Mark_Attend, PlayerArchives.Instance.MarksFromNow(0)[DateTime.Now.Day - 1]);
		Assert.False(PlayerArchives.Instance.markAttend());
		Assert.Equal(KeyCode.Q, InputConfig.sPlayerInputConfig.mUseProp);
		Assert.True(Host.Click("btnHowToPlay"));
		Host.Wait(0.1f);
		Assert.Equal("Q", Text("txtItem"));
	}
}
