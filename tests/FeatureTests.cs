using UnityEngine;
using Xunit;

// The player's kart holds the forward key from the grid (x 4.5) up the first straight, where each World1 track holds
// its features.
public class FeatureTests
{
	static GameObject Drive(int track)
	{
		GameObject kart = Fresh.Race("World1", track, 0);
		KartControl control = kart.GetComponent<KartControl>();
		// Any key skips the camera walk; the traffic lights then count down.
		for (int i = 0; i < 500 && control.isFreezing; i++) Host.Press(KeyCode.Return);
		Input.KeyDown(KeyCode.UpArrow, true);
		return kart;
	}

	static void Reach(GameObject kart, float z)
	{
		for (int i = 0; i < 300 && kart.transform.position.z < z; i++) Host.Wait(Host.Frame);
		Assert.True(kart.transform.position.z >= z);
	}

	[Fact]
	public void BoostPadSpeedsTheKartForItsDurationAndTheGliderOpensOverItsStretch()
	{
		GameObject kart = Drive(0);
		KartControl control = kart.GetComponent<KartControl>();
		Transform glider = kart.GetComponent<KartEffect>().m_GliderRoot;

		Reach(kart, 12f);
		Assert.Equal(30f, control.m_MaxForwardSpeed);
		Assert.InRange(kart.rigidbody.velocity.magnitude, 29.5f, 30.01f);
		Reach(kart, 28f);
		Assert.True(glider.gameObject.activeSelf);
		Assert.Equal(Vector3.one, glider.localScale);
		Reach(kart, 45f);
		Assert.False(glider.gameObject.activeSelf);
		Host.Wait(1.5f);
		Assert.Equal(25f, control.m_MaxForwardSpeed);
		Assert.True(kart.rigidbody.velocity.magnitude < 27f);
	}

	[Fact]
	public void MudCapsTheSpeedWindPushesThePullDrawsToTheMiddleAndThePadSetsTheSpeed()
	{
		GameObject kart = Drive(1);

		Reach(kart, 4f);
		Assert.True(kart.rigidbody.velocity.magnitude <= 10.01f);
		Reach(kart, 15f);
		Assert.True(kart.rigidbody.velocity.x > 1f);
		Assert.True(kart.transform.position.x > 4.6f);
		Reach(kart, 25f);
		Assert.True(kart.rigidbody.velocity.x < -1f);
		Reach(kart, 32f);
		Assert.True(kart.rigidbody.velocity.z > 32f);
	}

	[Fact]
	public void APullByDistanceLeavesAKartRightOnItsLineAlone()
	{
		GameObject kart = Fresh.Race("World1", 1, 0);
		ConstantTractionField pull = Host.Find("Pull").GetComponent<ConstantTractionField>();
		// Pulled by the inverse of its distance to the road's middle line, a kart standing on that line has no way to go.
		pull.m_Rule = ConstantTractionField.TractionRule.Inverse;
		RaceTests.Teleport(kart, pull.transform.position + Vector3.forward);
		Host.Wait(0.1f);
		Assert.Equal(pull.transform.position + Vector3.forward, kart.transform.position);
	}

	[Fact]
	public void ChomperSpinsTheKartInPlaceThenLetsItDriveOn()
	{
		GameObject kart = Drive(2);
		KartVisual visual = kart.GetComponent<KartVisual>();
		for (int i = 0; i < 150 && visual.getScriptAnimationState == KartVisual.ScriptAnimationState.Idle; i++) Host.Wait(Host.Frame);

		Assert.Equal(KartVisual.ScriptAnimationState.Whirl, visual.getScriptAnimationState);
		Vector3 bitten = kart.transform.position;
		Quaternion heading = kart.transform.rotation;
		Host.Wait(0.3f);
		Assert.True(kart.GetComponent<KartControl>().isFreezing);
		Assert.Equal(bitten, kart.transform.position);
		Assert.True(Quaternion.Angle(heading, kart.transform.rotation) > 30f);
		Host.Wait(0.8f);
		Assert.Equal(KartVisual.ScriptAnimationState.Idle, visual.getScriptAnimationState);
		Assert.True(kart.GetComponent<KartEffect>().isInvincibility);
		Host.Wait(0.5f);
		Assert.True(kart.transform.position.z > bitten.z + 1f);
	}

	static bool Submerged(GameObject kart)
	{
		foreach (Transform t in kart.GetComponentsInChildren<Transform>())
			if (t.name == "WfxInsideBody(Clone)") return true;
		return false;
	}

	[Fact]
	public void AnAIKartSinkingIntoThePondGoesUnderAndDoesSoAgainAfterLeavingIt()
	{
		Drive(2);
		GameObject ai = Host.Find("AIKart_0");
		Vector3 pond = Host.Find("Water").transform.position;
		// Under the surface by half a metre, then down to the pond's floor.
		RaceTests.Teleport(ai, pond + new Vector3(0f, 4.5f, 0f));
		Assert.False(Submerged(ai));
		RaceTests.Teleport(ai, pond + new Vector3(0f, -3f, 0f));
		Assert.True(Submerged(ai));
		RaceTests.Teleport(ai, pond + new Vector3(0f, -3f, 20f));
		Assert.False(Submerged(ai));
		RaceTests.Teleport(ai, pond + new Vector3(0f, -3f, 0f));
		Assert.True(Submerged(ai));
	}

	// The camera trails the kart through the pond under its surface.
	[Fact]
	public void ThePondsMaskComesBackWhenTheKartGoesBackInUnderTheCamera()
	{
		GameObject kart = Drive(2);
		GameObject mask = KartGameManager.sInstance.m_UIWaterMaskP1.gameObject;
		Reach(kart, 40f);
		Assert.True(mask.activeSelf);
		Reach(kart, 51f);
		Assert.False(mask.activeSelf);
		// The kart backs into the pond while the camera is still under its surface.
		RaceTests.Teleport(kart, kart.transform.position - 5f * Vector3.forward);
		Host.Wait(Host.Frame);
		Assert.True(mask.activeSelf);
	}
}
