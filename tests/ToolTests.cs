/*
 * Xunit tests for the kart editor, the test driver and the level select screen. Each test loads a
 * scene with Engine.Load and drives it by button clicks, by the R key, or by GUI commands sent
 * through Tools.Command. It then checks the mounted parts, the kart pose and drift input, the
 * tuning values, or the loaded track.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ToolTests
{
	/// <summary>
	/// Asserts that the anchor holds exactly one child, so a rebuild must replace the previous part
	/// rather than add beside it, and returns that child's name.
	/// </summary>
	static string Part(Transform anchor)
	{
		Assert.Equal(1, anchor.childCount);
		return anchor.GetChild(0).name;
	}

	/// <summary>
	/// Output of the command is discarded into TextWriter.Null; only its effect on state is
	/// checked.
	/// </summary>
	static void Gui(string command, string arg) { Tools.Command(command, arg, TextWriter.Null); }

	[Fact]
	public void EditorButtonsRebuildThePreviewWithTheChosenPart()
	{
		Fresh.Start();
		Engine.Load("KartEditor");
		Host.Wait(0.1f);
		KartMaker kart = Host.Find("EditorKart").GetComponent<KartMaker>();
		Assert.False(kart.GetComponent<NSRouteController>().enabled);
		Assert.Equal("Car1(Clone)", Part(kart.m_SkMeshCar));
		// The head capsule runs from the body's back to its front, the trigger box lying inside.
		CapsuleCollider head = kart.m_SkColliderHead.GetComponent<CapsuleCollider>();
		// The front end of the capsule, center.z plus half its height, must sit at 0.95 within
		// 0.001.
		Assert.InRange(head.center.z + head.height / 2f, 0.949f, 0.951f);
		Assert.True(Host.Click("btnNextCar"));
		Assert.Equal("Car2(Clone)", Part(kart.m_SkMeshCar));
		// Back past the first part wraps to the last.
		Assert.True(Host.Click("btnPreCar"));
		Assert.True(Host.Click("btnPreCar"));
		Assert.Equal("Car3(Clone)", Part(kart.m_SkMeshCar));
		Assert.True(Host.Click("btnNextWheel"));
		// One wheel click changes all four wheel anchors alike.
		foreach (Transform wheel in new Transform[] { kart.m_SkMeshWheelFL, kart.m_SkMeshWheelFR, kart.m_SkMeshWheelRL, kart.m_SkMeshWheelRR })
			Assert.Equal("Wheel2(Clone)", Part(wheel));
		Assert.True(Host.Click("btnNextGlider"));
		Assert.Equal("Glider2(Clone)", Part(kart.m_SkMeshGlider));
		Assert.True(Host.Click("btnPreRole"));
		Assert.Equal("Role8(Clone)", kart.m_SkRole.name);
		// Changing the role keeps the car part chosen before it.
		Assert.Equal("Car3(Clone)", Part(kart.m_SkMeshCar));
	}

	[Fact]
	public void TheTestDriverDrivesItsStepsAndRRestoresTheRecordedPose()
	{
		Fresh.Start();
		Engine.Load("TestDriver");
		GameObject kart = Host.Find("TestKart");
		KartControl control = kart.GetComponent<KartControl>();
		// Timeline: still at the origin at 1.9 s, forward by 3.9 s, turning by 5.9 s, drifting by
		// 6.4 s, drift off again by 11.4 s.
		Host.Wait(1.9f);
		Assert.Equal(Vector3.zero, kart.transform.position);
		// Forward: straight ahead.
		Host.Wait(2f);
		Assert.True(kart.transform.position.z > 10f);
		Assert.InRange(kart.transform.position.x, -0.1f, 0.1f);
		// Left turn, not yet drifting.
		Host.Wait(2f);
		// A left turn lowers the yaw through 360, so a value from 180 to 350 means a turn of 10 to
		// 180 degrees.
		Assert.InRange(kart.transform.rotation.eulerAngles.y, 180f, 350f);
		Assert.False(control.isDriftInput);
		Host.Wait(0.5f);
		Assert.True(control.isDriftInput);
		// After five seconds of drift the loop starts over.
		Host.Wait(5f);
		Assert.False(control.isDriftInput);

		Host.Press(KeyCode.R);
		// One frame lets the restore take effect before the pose is read.
		Host.Wait(Host.Frame);
		Assert.Equal(Vector3.zero, kart.transform.position);
		// The angle is compared to 2 decimal places.
		Assert.Equal(0f, Quaternion.Angle(Quaternion.identity, kart.transform.rotation), 2);
		Assert.Equal(Vector3.zero, kart.rigidbody.velocity);
	}

	[Fact]
	public void ATuningChangeReachesTheRaceAndALevelButtonLoadsItsTrack()
	{
		Fresh.Start();
		Engine.Load("UISelectedLevel");
		Host.Wait(0.1f);
		Gui("gui", "Average");
		// Field 0 of the Average panel is power; setting it to 2000 must reach avgPower directly.
		Gui("field", "0 2000");
		Assert.Equal(2000f, AssetsHelper.Instance.KtComponents.avgPower);
		Assert.True(Host.Click("btnLevel2"));
		Host.Wait(0.1f);
		Assert.Equal("World1", Application.loadedLevelName);
		// The second level button maps to track id 1, so the ids count from zero.
		Assert.Equal(1, KartGameManager.sTrackId);
		Assert.NotNull(Host.Find("Track2"));
		Assert.Null(Host.Find("Track1"));
		// The first parts add no power: the kart's power is the tuned average.
		Assert.Equal(2000f * 1000f, Host.Find(KartGameManager.Kart_P1).GetComponent<KartControl>().m_Power);
	}

	[Fact]
	public void TheModeButtonWrapsAndAHardPanelFieldEditsTheHardAI()
	{
		Fresh.Start();
		Engine.Load("UISelectedLevel");
		Host.Wait(0.1f);
		GameModes modes = AssetsHelper.Instance.ModeDefs;
		// Easy power and hard steer are saved first to show that later edits leave them alone.
		float easy = modes.easyAIAttributes[0].power;
		float steer = modes.hardAIAttributes[0].steer;
		Gui("gui", "Average");
		// From Average, "<" wraps backward to the Hard AI panel, and ">" later returns to Average.
		Gui("gui", "<");
		Assert.Contains("button AI - Hard", GUILayout.sDrawn);
		Gui("field", "0 1234");
		Assert.Equal(1234f, modes.hardAIAttributes[0].power);
		Assert.Equal(easy, modes.easyAIAttributes[0].power);
		// An empty field stores 0; text that is no number leaves the value.
		Gui("field", "1");
		Assert.Equal(0f, modes.hardAIAttributes[0].maxSpeed);
		Gui("field", "2 fast");
		Assert.Equal(steer, modes.hardAIAttributes[0].steer);
		Gui("gui", ">");
		Assert.Contains("button Average", GUILayout.sDrawn);
	}
}
