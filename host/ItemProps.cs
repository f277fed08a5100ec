// The host example: the item bubbles on a race track's route and the item and effect prefabs that ItemAttr names
// (thrown items, lasers, bombs, the magic carpet and their hit effects). Art is a blank placeholder.
using UnityEngine;

public static class ItemProps
{
	// Bubbles: a row across the road on every third leg of the route, above the AI's side probes (0.3 over the road).
	const int kBubblesPerRow = 4;
	const float kBubbleSpacing = 3f;
	const float kBubbleSize = 1.4f;
	const float kBubbleHeight = 1.2f;

	public static void RegisterPrefabs()
	{
		Build.Prefab("BubbleHitEffect", Effect);
		Build.Prefab("InvincibilityStarEffect", TimedEffect);
		Build.Prefab("JackInTheBoxPrefab", go => Trap(go, typeof(ItemJackInTheBox), new Vector3(1.5f, 1.5f, 1.5f)));
		Build.Prefab("JackInTheBoxHitEffect", TimedEffect);
		Build.Prefab("FistRocketPrefab", go => go.AddComponent<ItemFistRocket>());
		Build.Prefab("FistRocketHitEffect", Effect);
		Build.Prefab("SmokePrefab", go => Trap(go, typeof(ItemSmoke), new Vector3(10f, 3f, 4f)));
		Build.Prefab("LaserPrefab", go => { go.AddComponent<LineRenderer>(); go.AddComponent<ItemLaser>(); });
		Build.Prefab("LaserGunHitEffect", Effect);
		Build.Prefab("BombPrefab", Bomb);
		Build.Prefab("BombExplodeEffect", Effect);
		Build.Prefab("MagicCarpetPrefab", MagicCarpet);
		Build.Prefab("MagicCarpetExplEffect", Effect);
	}

	// A one-shot particle effect that removes itself once it has played.
	static void Effect(GameObject go)
	{
		go.AddComponent<ParticleSystem>().duration = 1f;
		go.AddComponent<DestroyAfterStop>();
	}

	// A looping effect whose user sets how long it stays.
	static void TimedEffect(GameObject go)
	{
		go.AddComponent<ParticleSystem>().loop = true;
		go.AddComponent<DestroyAfterSeconds>();
	}

	// A thing left on the road: a trigger box that lasts as long as its user sets.
	static void Trap(GameObject go, System.Type item, Vector3 size)
	{
		go.layer = Karts.kLayerIgnoreRaycast;
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = size;
		box.center = new Vector3(0f, size.y / 2f, 0f);
		go.AddComponent(item);
		go.AddComponent<DestroyAfterSeconds>();
	}

	// The bomb flies off the kart. With no gravity in the stand-in, drag brings it down to a stop near the road.
	static void Bomb(GameObject go)
	{
		go.AddComponent<Rigidbody>().drag = 2f;
		go.AddComponent<ItemBomb>();
	}

	// The carpet the kart rides while its own parts are hidden: its collider keeps the kart passing checkpoints.
	static void MagicCarpet(GameObject go)
	{
		go.AddComponent<BoxCollider>().size = new Vector3(2f, 0.2f, 3f);
		go.AddComponent<ItemMagicCarpet>();
	}

	// The bubbles of a track under its bubble group: rows across the road halfway along legs of the route.
	public static void Bubbles(GameObject group, Vector3[] route)
	{
		for (int leg = 0; leg < route.Length; leg += 3)
		{
			Vector3 from = route[leg], to = route[(leg + 1) % route.Length];
			Vector3 forward = (to - from).normalized;
			Vector3 side = Vector3.Cross(Vector3.up, forward);
			for (int i = 0; i < kBubblesPerRow; i++)
			{
				Vector3 at = (from + to) / 2f + side * kBubbleSpacing * (i - (kBubblesPerRow - 1) / 2f) + Vector3.up * kBubbleHeight;
				GameObject bubble = Build.Obj("ItemRandom", group.transform, at, typeof(BoxCollider), typeof(MeshRenderer), typeof(ItemRandom));
				bubble.layer = Karts.kLayerIgnoreRaycast;
				BoxCollider box = bubble.GetComponent<BoxCollider>();
				box.isTrigger = true;
				box.size = Vector3.one * kBubbleSize;
			}
		}
	}
}
