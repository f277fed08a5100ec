// The host example: the track features of the race scenes. Each track of World1 and World2 holds its own on the
// route (the first straight runs from the head at the origin to z 40, the grid stands behind it at x -4.5 to 4.5),
// and a lowest plane under the ground catches what falls. Art is a blank placeholder.
using UnityEngine;

public static class Features
{
	// Trigger volumes sit on the Ignore Raycast layer (Karts.kLayerIgnoreRaycast); water on its own.
	const int kLayerWater = 4;
	// The width of a feature across the road.
	const float kRoad = 14f;

	// The effects the features spawn: the snow spray ItemAttr names (it runs out unless the snow renews it) and the
	// big snowball's burst.
	public static void RegisterPrefabs()
	{
		Build.Prefab("SfxBloom", go => go.AddComponent<ParticleSystem>().duration = 0.5f);
		Build.Prefab("SnowBallExplode", go =>
		{
			go.AddComponent<ParticleSystem>().duration = 1f;
			go.AddComponent<DestroyAfterStop>();
		});
	}

	public static void Place(KartGameManager game)
	{
		Transform[] tracks = { game.m_Track1Objects[0].transform, game.m_Track2Objects[0].transform, game.m_Track3Objects[0].transform };
		if (Application.loadedLevelName == "World2")
		{
			Snow(tracks[0]);
			Penguins(tracks[1]);
			Slopes(tracks[2]);
		}
		else
		{
			Jumps(tracks[0]);
			Fields(tracks[1]);
			Pond(tracks[2]);
		}
		Zone<LowestPlane>("LowestPlane", null, new Vector3(50f, -30f, 0f), new Vector3(400f, 10f, 400f));
	}

	// World1 track 1: a boost pad, a flower jump into a glider stretch, and a boost strip on the far straight.
	static void Jumps(Transform track)
	{
		BoostAreaContinuing pad = Zone<BoostAreaContinuing>("BoostPad", track, new Vector3(0f, 0f, 10f), new Vector3(kRoad, 2f, 2f));
		pad.m_Speed = 30f;
		pad.m_Duration = 2f;
		Zone<FlowerJumpTrigger>("FlowerJump", track, new Vector3(0f, 0f, 16f), new Vector3(kRoad, 2f, 2f));
		Zone<ChangeKartAirBalanceMode>("AirBalance", track, new Vector3(0f, 0f, 16f), new Vector3(kRoad, 2f, 2f)).m_Mode = KartControl.AutoBalanceInAirMode.HorizontalLerp;
		Zone<GliderArea>("GliderArea", track, new Vector3(0f, 0f, 26f), new Vector3(kRoad, 6f, 16f));
		Zone<BoostArea>("BoostStrip", track, new Vector3(100f, 0f, 0f), new Vector3(kRoad, 2f, 20f));
	}

	// World1 track 2, one after another on the first straight: mud, a side wind, a pull back to the road's middle
	// line, and a pad that sets the speed along the road.
	static void Fields(Transform track)
	{
		ConstantSpeedLimitField mud = Zone<ConstantSpeedLimitField>("Mud", track, new Vector3(0f, 0f, 2f), new Vector3(kRoad, 2f, 6f));
		mud.m_LimitMethod = ConstantSpeedLimitField.LimitMethod.Max;
		mud.m_Speed = 10f;
		Zone<ConstantForceField>("SideWind", track, new Vector3(0f, 0f, 12f), new Vector3(kRoad, 4f, 6f)).m_RelativeForce = new Vector3(8f, 0f, 0f);
		ConstantTractionField pull = Zone<ConstantTractionField>("Pull", track, new Vector3(0f, 0f, 22f), new Vector3(kRoad + 6f, 4f, 8f));
		pull.m_Direct = ConstantTractionField.DirectPoint.Z;
		pull.m_Rule = ConstantTractionField.TractionRule.Constant;
		pull.m_TractionFactor = 8f;
		ConstantVelocityChangeField launch = Zone<ConstantVelocityChangeField>("LaunchPad", track, new Vector3(0f, 0f, 33f), new Vector3(kRoad + 6f, 2f, 2f));
		launch.m_TriggerEnter = true;
		launch.m_TriggerStay = false;
		launch.m_RelativeVelocity = new Vector3(0f, 0f, 34f);
	}

	// World1 track 3: a chomper that bites into the right lane, then a pond deep enough to close over the camera.
	static void Pond(Transform track)
	{
		GameObject chomper = Build.Obj("Chomper", track, new Vector3(5f, 0f, 14f), typeof(Animation));
		Zone<ChomperHit>("Bite", chomper.transform, Vector3.zero, new Vector3(4f, 2f, 2f));
		GameObject water = Build.Obj("Water", track, new Vector3(0f, 3f, 36f), typeof(BoxCollider));
		water.layer = kLayerWater;
		water.GetComponent<BoxCollider>().isTrigger = true;
		water.GetComponent<BoxCollider>().size = new Vector3(40f, 10f, 28f);
	}

	// World2 track 1: a snow field, a row of ice blocks, and big snowballs rolling across the road into a breaker.
	static void Snow(Transform track)
	{
		Zone<SnowPlane>("SnowField", track, new Vector3(0f, 0f, 10f), new Vector3(kRoad, 2f, 12f));
		for (int i = 0; i < 4; i++)
		{
			IceChipEffect ice = Zone<IceChipEffect>("IceBlock" + i, track, new Vector3(-4.5f + 3f * i, 0f, 24f), new Vector3(2f, 2f, 1f));
			Animation shatter = ice.gameObject.AddComponent<Animation>();
			AnimationClip clip = Build.Clip<AnimationClip>(ice.m_AniName);
			clip.length = 0.5f;
			shatter.AddClip(clip, clip.name);
			BoxCollider top = ice.gameObject.AddComponent<BoxCollider>();
			top.isTrigger = true;
			top.center = new Vector3(0f, 2.5f, 0f);
			ice.m_ExtraCollider = top;
		}
		GameObject ball = Build.Prefab("BigSnowBall", go =>
		{
			go.AddComponent<Rigidbody>();
			go.AddComponent<BoxCollider>().size = new Vector3(3f, 3f, 3f);
			go.AddComponent<BigSnowBall>().m_PSExplodeEffect = ((GameObject)Resources.Load("SnowBallExplode")).GetComponent<ParticleSystem>();
		});
		GameObject spawner = Build.Obj("SnowBallSpawner", track, new Vector3(-25f, 1.5f, 34f), typeof(BigSnowBallSpawner));
		spawner.transform.localRotation = Quaternion.Euler(0f, 90f, 0f);
		BigSnowBallSpawner spawn = spawner.GetComponent<BigSnowBallSpawner>();
		spawn.m_BigSnowBallPrefab = ball.rigidbody;
		spawn.m_InitSpeed = 12f;
		spawn.m_RotationSpeed = 8f;
		spawn.m_SpawnInterval = 2.5f;
		Zone<BoxCollider>("SnowBallBreaker", track, new Vector3(25f, 0f, 34f), new Vector3(2f, 6f, 10f)).tag = "SnowBallBreaker";
	}

	// World2 track 2: the player's kart wakes penguins that leap onto the road ahead, and a cable car crosses it.
	static void Penguins(Transform track)
	{
		GameObject penguin = Build.Prefab("PenguinAni", go =>
		{
			Animation leap = go.AddComponent<Animation>();
			AnimationClip clip = Build.Clip<AnimationClip>("PenguinAniCollection");
			clip.length = 3f;
			leap.AddClip(clip, clip.name);
			go.AddComponent<DestroyAfterAnimationStop>();
			// The body in mid-leap: its height (local z) inside PenguinHit's critical range.
			GameObject body = Build.Obj("Penguin", go.transform, new Vector3(0f, 0f, 1f));
			Zone<PenguinHit>("Hit", body.transform, Vector3.zero, new Vector3(2.5f, 2f, 2f));
		});
		PenguinAniTrigger wake = Zone<PenguinAniTrigger>("PenguinTrigger", track, new Vector3(0f, 0f, 6f), new Vector3(kRoad, 2f, 2f));
		wake.m_PenguinAniPrefab = penguin.transform;
		wake.m_PenguinCount = 1;
		wake.m_PenguinBirthInterval = 1f;
		wake.m_PenguinBirthPoints = new Transform[4];
		for (int i = 0; i < 4; i++) wake.m_PenguinBirthPoints[i] = Build.Obj("PenguinBirth" + i, track, new Vector3(-4.5f + 3f * i, 0f, 20f)).transform;

		TelpherCable cable = Build.Obj("TelpherCable", track, new Vector3(0f, 1f, 32f), typeof(TelpherCable)).GetComponent<TelpherCable>();
		cable.m_Points = new Vector3[] { new Vector3(-25f, 0f, 0f), new Vector3(25f, 0f, 0f), new Vector3(25f, 0f, 4f), new Vector3(-25f, 0f, 4f) };
		for (int i = 0; i < 2; i++)
		{
			GameObject cabin = Build.Obj("TelpherCabin" + i, track, typeof(BoxCollider));
			cabin.GetComponent<BoxCollider>().size = new Vector3(2f, 2f, 2f);
			TelpherMove move = cabin.AddComponent<TelpherMove>();
			move.m_Cable = cable;
			move.m_Speed = 10f;
			move.m_StartDistance = 54f * i;
		}
	}

	// World2 track 3: an icy bridge that caps the speed along the road, deep snow that slows smoothly, and a one-way
	// pad that speeds up only karts driving forward.
	static void Slopes(Transform track)
	{
		Zone<ConstantVelocityLimitField>("IceBridge", track, new Vector3(0f, 0f, 8f), new Vector3(kRoad, 2f, 8f)).m_RelativeVelocity = new Vector3(0f, 0f, 15f);
		ConstantSpeedSmoothLimitField deep = Zone<ConstantSpeedSmoothLimitField>("DeepSnow", track, new Vector3(0f, 0f, 22f), new Vector3(kRoad, 2f, 12f));
		deep.m_LimitMethod = ConstantSpeedSmoothLimitField.LimitMethod.Max;
		deep.m_Speed = 12f;
		deep.m_MaxDeltaMove = 15f;
		ConstantVelocityDChangeField oneWay = Zone<ConstantVelocityDChangeField>("OneWayPad", track, new Vector3(0f, 0f, 34f), new Vector3(kRoad, 2f, 2f));
		oneWay.m_TriggerEnter = true;
		oneWay.m_TriggerStay = false;
		oneWay.m_RelativeVelocity = new Vector3(0f, 0f, 32f);
	}

	// A trigger box with its base on the road at position, and the feature on it (the bare box when T is BoxCollider).
	static T Zone<T>(string name, Transform parent, Vector3 position, Vector3 size) where T : Component
	{
		GameObject go = Build.Obj(name, parent, position);
		go.layer = Karts.kLayerIgnoreRaycast;
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.center = new Vector3(0f, size.y / 2f, 0f);
		box.size = size;
		return go.GetComponent<T>() ?? go.AddComponent<T>();
	}
}
