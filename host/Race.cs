// The host example: what the World scenes hold for a race beyond the track's route — the HUD's minimap (NSMapMapper
// with each track's anchors and the kart-face prefab), the rank board NSRouteManager fills (UIRank), and the
// LowestPlane that catches a kart leaving the ground. The stand-in physics has no gravity, so a kart that drives off
// the ground does not fall: the plane is laid as a border round the ground. Also the window's focus, as a command.
using UnityEngine;

public static class Race
{
	const string kMarker = "KartFace";
	// Map-local corners of the minimap art (pixels) and its place on the HUD.
	static readonly Vector3 sMapTopLeft = new Vector3(-80f, 100f, 0f);
	static readonly Vector3 sMapBottomRight = new Vector3(80f, -100f, 0f);
	static readonly Vector3 sMapPosition = new Vector3(380f, 180f, 0f);
	const float kRankSpacing = 30f;
	const float kBorder = 10f;

	public static void Load(KartGameManager game, Transform hud)
	{
		Bounds ground = game.m_RouteManager.transform.Find("Ground").GetComponent<Collider>().bounds;
		Minimap(hud, ground);
		game.m_RouteManager.UIShowRanks = Ranks(hud);
		// The border: one trigger strip beyond each side of the ground, on the layer rays ignore.
		for (int i = 0; i < 4; i++)
		{
			Vector3 side = i == 0 ? Vector3.left : i == 1 ? Vector3.right : i == 2 ? Vector3.forward : -Vector3.forward;
			Vector3 reach = Vector3.Scale(side, ground.extents + Vector3.one * (kBorder / 2f));
			GameObject go = Build.Obj("LowestPlane", null, new Vector3(ground.center.x + reach.x, 1f, ground.center.z + reach.z), typeof(BoxCollider), typeof(LowestPlane));
			go.layer = Karts.kLayerIgnoreRaycast;
			BoxCollider box = go.GetComponent<BoxCollider>();
			box.isTrigger = true;
			box.size = side.x != 0f ? new Vector3(kBorder, 4f, ground.size.z + 2f * kBorder) : new Vector3(ground.size.x + 2f * kBorder, 4f, kBorder);
		}
	}

	// The minimap: its world corners are the ground's; per track a map root with its two corner anchors (only the
	// race's track is shown), the root the two-player HUD centres it under, and the face each kart's marker clones.
	static NSMapMapper Minimap(Transform hud, Bounds ground)
	{
		NSMapMapper map = Build.Obj("Minimap", hud, sMapPosition).AddComponent<NSMapMapper>();
		map.worldLeftTop = Build.Obj("WorldLeftTop", null, new Vector3(ground.min.x, 0f, ground.max.z)).transform;
		map.worldRightBottom = Build.Obj("WorldRightBottom", null, new Vector3(ground.max.x, 0f, ground.min.z)).transform;
		map.rootDoubleMode = Build.Obj("MinimapDouble", hud).transform;
		map.track1MapAnchors = MapAnchors("Map1", map.transform);
		map.track2MapAnchors = MapAnchors("Map2", map.transform);
		map.track3MapAnchors = MapAnchors("Map3", map.transform);
		map.prefabKartFace = Build.Prefab(kMarker, go => go.AddComponent<UISprite>().spriteName = UIDefs.SPR_KART_FACES[0]).transform;
		return map;
	}

	static Transform[] MapAnchors(string name, Transform parent)
	{
		GameObject root = Build.Obj(name, parent, typeof(UISprite));
		root.GetComponent<UISprite>().spriteName = name;
		return new Transform[] { root.transform, Build.Obj("TopLeft", root.transform, sMapTopLeft).transform, Build.Obj("BottomRight", root.transform, sMapBottomRight).transform };
	}

	// One rank label per kart of the race, each on its own slot; a label slides to the slot of its kart's rank.
	static UIRank[] Ranks(Transform hud)
	{
		Transform root = Build.Obj("Ranks", hud, new Vector3(-450f, 200f, 0f)).transform;
		UIRank[] ranks = new UIRank[KartGameManager.sAICount + (KartGameManager.sMode == KartGameManager.Mode_P2 ? 2 : 1)];
		for (int i = 0; i < ranks.Length; i++)
		{
			GameObject go = Build.Obj("Rank" + i, root, new Vector3(0f, -kRankSpacing * i, 0f), typeof(TweenPosition));
			go.GetComponent<TweenPosition>().duration = 0.3f;
			go.GetComponent<TweenPosition>().enabled = false;
			Build.Label("txtRank", go.transform, "");
			ranks[i] = go.AddComponent<UIRank>();
		}
		return ranks;
	}

	// What `show` prints of a minimap marker: its face and its place on the map.
	public static string Marker(GameObject go)
	{
		return go.name.StartsWith(kMarker) ? "marker " + go.GetComponent<UISprite>().spriteName + " at " + go.transform.localPosition + "\n" : "";
	}

	// The window loses or regains focus: every active script hears OnApplicationFocus, as the engine sends it.
	public static void Focus(bool focus)
	{
		foreach (GameObject go in Engine.SceneObjects())
			if (go.activeInHierarchy) go.SendMessage("OnApplicationFocus", focus, SendMessageOptions.DontRequireReceiver);
		Engine.Step(Host.Frame);
	}
}
