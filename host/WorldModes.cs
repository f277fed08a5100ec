// The host example: what the race scenes hold for the time, gold, boss and survival modes — per track the clocks and
// gold pickups along the route, the time labels' pulse, the boss timer's own panel, the survival bomb and role icon
// row — and the prefabs they name (gold pickups, role icon, time effects). Art is a blank placeholder.
using System.Collections.Generic;
using UnityEngine;

public static class WorldModes
{
	// A pickup's trigger: a box on the road, on the Ignore Raycast layer.
	static readonly Vector3 kPickupSize = new Vector3(2.5f, 3f, 2f);
	const float kGoldGap = 3f;
	static readonly int[] kGoldValues = { 10, 50, 100 };

	public static void RegisterPrefabs()
	{
		foreach (string effect in new string[] { "GoldAddEffect", "ClockGetEffect", "TimeModeP3Effect", "TimeModeM1Effect" })
			Build.Prefab(effect, Karts.Effect);
		foreach (int count in new int[] { 10, 50, 100, 500 })
		{
			int value = count;
			Build.Prefab("Gold" + value + "Prefab", go =>
			{
				Pickup(go);
				ItemGold gold = go.AddComponent<ItemGold>();
				gold.m_Count = value;
				gold.m_AddEffect = ((GameObject)Resources.Load("GoldAddEffect")).GetComponent<ParticleSystem>();
				// Off until picked up: then it counts down to its rebirth.
				gold.enabled = false;
			});
		}
		// A head in the survival row: its swap animation and the driver's sprite.
		Build.Prefab("RoleIcon", go =>
		{
			go.AddComponent<Animation>();
			go.AddComponent<UIRoleIconController>().spriteRole = Build.Sprite("spriteRole", go.transform, "");
		});
	}

	public static void Load(KartGameManager game)
	{
		// The route's points, in order from the head.
		List<Vector3> route = new List<Vector3>();
		NSCheckPoint head = game.m_RouteManager.ckPointHeads[0];
		for (NSCheckPoint cp = head; route.Count == 0 || cp != head; cp = cp.nextCheckPoints[0]) route.Add(cp.transform.position);
		for (int t = 0; t < game.m_Clocks.Length; t++)
		{
			// A clock on every third stretch, a row of golds across every stretch.
			for (int i = 0; i < route.Count; i++)
			{
				Vector3 a = route[i], b = route[(i + 1) % route.Count];
				Quaternion along = Quaternion.LookRotation(b - a);
				if (i % 3 == 1)
				{
					GameObject clock = Build.Obj("Clock" + i, game.m_Clocks[t].transform, (a + b) / 2f, typeof(ItemClock));
					clock.GetComponent<ItemClock>().enabled = false;
					Pickup(clock);
				}
				for (int j = -1; j <= 1; j++)
				{
					Object prefab = Resources.Load("Gold" + kGoldValues[(i + j + 3) % kGoldValues.Length] + "Prefab");
					GameObject gold = (GameObject)Object.Instantiate(prefab, (a + b) / 2f + along * new Vector3(j * kGoldGap, 0f, 0f), along);
					gold.transform.parent = game.m_Golds[t].transform;
				}
			}
		}
		// A wall on the outside of the first bend, for karts that miss the turn.
		GameObject wall = Build.Obj("Wall", null, new Vector3(-5f, 1f, 60f), typeof(BoxCollider));
		wall.layer = 10;
		wall.tag = "Wall";
		wall.GetComponent<BoxCollider>().size = new Vector3(20f, 2f, 1f);
		Hud(game.m_ModeRefs.m_p1UIRef);
		Hud(game.m_ModeRefs.m_p2UIRef);
	}

	static void Pickup(GameObject go)
	{
		go.layer = Karts.kLayerIgnoreRaycast;
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.center = new Vector3(0f, 1.8f, 0f);
		box.size = kPickupSize;
	}

	// The mode HUD parts beyond plain labels: the time labels pulse on a clock or a wall hit; the boss timer sits in a
	// panel the judger hides once the player starts; the survival bomb, its blast and the row of drivers' heads.
	static void Hud(UIModeRefHelper modes)
	{
		foreach (UILabel time in new UILabel[] { modes.mTimeRef.p1TxtTime, modes.mTimeRef.p2TxtTime })
			if (time != null) Pulse(time);
		foreach (UILabel time in new UILabel[] { modes.mBossRef.p1TxtTime, modes.mBossRef.p2TxtTime })
			if (time != null) time.transform.parent = Build.Obj(time.name + "Panel", modes.mBossRef.modeRoot).transform;

		SurvivalRef survival = modes.mSurvivalRef;
		Transform root = survival.modeRoot;
		survival.p1TxtBlast.gameObject.AddComponent<Animation>();
		survival.rootRoles = Build.Obj("rootRoles", root, typeof(TweenPosition)).transform;
		survival.rootRoles.GetComponent<TweenPosition>().duration = 0.3f;
		survival.rootRoles.GetComponent<TweenPosition>().enabled = false;
		survival.lastRoleRoot = Build.Obj("lastRoleRoot", root).transform;
		UIBombController bomb = survival.bombController = Build.Obj("Bomb", root).AddComponent<UIBombController>();
		bomb.p1RootBomb = Build.Obj("p1RootBomb", bomb.transform, typeof(Animation)).transform;
		bomb.spriteBomb = Build.Sprite("spriteBomb", bomb.p1RootBomb, "bomb");
		bomb.animSpark = Build.Obj("spark", bomb.p1RootBomb, typeof(UISprite), typeof(UISpriteAnimation)).GetComponent<UISpriteAnimation>();
		bomb.spriteFuse = Build.Obj("spriteFuse", bomb.p1RootBomb, typeof(UIFilledSprite)).GetComponent<UIFilledSprite>();
		bomb.spriteFuse.spriteName = "fuse";
		bomb.spriteFuse.transform.localScale = new Vector3(200f, 20f, 1f);
		// The blast plays its frames once, then the bomb shows again.
		UISprite blast = Build.Sprite("p1AnimBlast", bomb.transform, "blast_0");
		blast.atlas = Build.Obj("BlastAtlas", bomb.transform).AddComponent<UIAtlas>();
		blast.atlas.spriteNames = new List<string> { "blast_0", "blast_1", "blast_2", "blast_3" };
		bomb.p1AnimBlast = blast.gameObject.AddComponent<UISpriteAnimation>();
		bomb.p1AnimBlast.namePrefix = "blast_";
		bomb.p1AnimBlast.framesPerSecond = 10;
		bomb.p1AnimBlast.loop = false;
		blast.gameObject.SetActive(false);
		bomb.audioCountDown = Build.Clip<AudioClip>("sfx_countdown");
	}

	static void Pulse(UILabel label)
	{
		TimeModeTimeAnimation pulse = label.gameObject.AddComponent<TimeModeTimeAnimation>();
		pulse.m_AnimationCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(0.5f, 1f), new Keyframe(1f, 0f));
		pulse.m_IncreaseColor = Color.green;
		pulse.m_DecreaseColor = Color.red;
		pulse.m_Duration = 0.5f;
		pulse.m_Size = 1.5f;
	}
}
