// The host example: the kart prefabs (skeletons and parts) and the route karts drive on.
using UnityEngine;

public static class Karts
{
	public const int kLayerGround = 9;
	// Unity's "Ignore Raycast" layer: the AI's side probes look through triggers, pickups and traps on it.
	public const int kLayerIgnoreRaycast = 2;
	public const int kLayerCheckPoint = 30;
	// A checkpoint's line across the road, the wider trigger around it and the speed the AI takes there.
	const float kLineWidth = 10f;
	const float kTriggerWidth = 24f;
	const float kCheckPointSpeed = 20f;
	// How far the head's trigger reaches back over the start grid.
	const float kGridDepth = 12f;
	const float kDrag = 1.5f;

	// Registers the kart skeletons and part prefabs that src/Resources/KartComponents.json names.
	public static void RegisterPrefabs()
	{
		Build.Prefab("KartSkeleton", go => Skeleton(go, false));
		Build.Prefab("AIKartSkeleton", go => Skeleton(go, true));
		for (int i = 1; i <= 3; i++)
		{
			Build.Prefab("Wheel" + i, go => { });
			Build.Prefab("Car" + i, Car);
			Build.Prefab("Glider" + i, go => { });
		}
		for (int i = 1; i <= 8; i++) Build.Prefab("Role" + i, Role);
		Build.Prefab("WheelBase1", go => { });
		Build.Prefab("WheelAxis", go => { });
		// The hit effects KartEffect plays when a kart runs into another kart or an obstacle (ItemAttr names them).
		Build.Prefab("KfxHitKart", Effect);
		Build.Prefab("KfxHitObstacle", Effect);
	}

	// A one-shot particle effect that removes itself once it has played.
	public static void Effect(GameObject go)
	{
		go.AddComponent<ParticleSystem>().duration = 1f;
		go.AddComponent<DestroyAfterStop>();
	}

	// The skeleton KartFactory clones and KartMaker fills: inactive, with the named colliders and mesh anchors.
	static void Skeleton(GameObject go, bool ai)
	{
		Transform t = go.transform;
		go.tag = "Car";
		Rigidbody body = go.AddComponent<Rigidbody>();
		body.mass = 1000f;
		// Air and rolling losses: the engine's power holds the kart near its top speed instead of past it.
		body.drag = kDrag;
		go.AddComponent<KartEventManager>();
		KartMaker maker = Frame(go);
		KartControl control = go.AddComponent<KartControl>();
		KartEffect effect = go.AddComponent<KartEffect>();
		KartVisual visual = go.AddComponent<KartVisual>();
		go.AddComponent<RoleAnimController>();
		go.AddComponent<NSRouteController>();
		go.AddComponent<DontThrough>();
		if (ai)
		{
			NSAICar aiCar = go.AddComponent<NSAICar>();
			aiCar.leftOff = new Vector3(-0.9f, 0.3f, 0f);
			aiCar.rightOff = new Vector3(0.9f, 0.3f, 0f);
			aiCar.useItemProp = 0.3f;
			aiCar.useItemInterval = 2f;
		}
		else
		{
			go.AddComponent<KartInput>();
		}
		// Wheel colliders stand in for tyre grip: sideways speed is taken off quickly.
		control.m_HorizontalFrictionCoefficient = 40f;

		Transform[] clders = { maker.m_SkColliderWheelFL, maker.m_SkColliderWheelFR, maker.m_SkColliderWheelRL, maker.m_SkColliderWheelRR };
		control.m_ColliderWheels = new WheelCollider[4];
		for (int i = 0; i < 4; i++)
		{
			control.m_ColliderWheels[i] = clders[i].GetComponent<WheelCollider>();
			control.m_ColliderWheels[i].suspensionDistance = 0.2f;
		}
		control.m_CenterOfMass = Build.Obj("CenterOfMass", t).transform;
		effect.m_GliderRoot = maker.m_SkMeshGlider;
		visual.m_VisualWheels = new Transform[4];
		visual.m_VisualFrontWheels = new Transform[] { maker.m_SkMeshWheelFL, maker.m_SkMeshWheelFR };
		visual.m_WheelWidth = new float[] { 0.3f, 0.3f, 0.35f, 0.35f };
		visual.m_BlueDriftSparkles = Particles("BlueSparkle", t, 2);
		visual.m_RedDriftSparkles = Particles("RedSparkle", t, 2);
		visual.m_LookAtPositionOffset = new Vector3(0f, 0.8f, 0f);
		go.SetActive(false);
	}

	// The frame of named colliders and mesh anchors that a KartMaker on go fills with parts (also a preview kart's).
	public static KartMaker Frame(GameObject go)
	{
		Transform t = go.transform;
		KartMaker maker = go.AddComponent<KartMaker>();
		maker.m_SkRoot = t;
		Transform clder = Build.Obj(KartFactory.K_ClderRoot, t).transform;
		Transform car = Build.Obj(KartFactory.K_ClderCar, clder).transform;
		maker.m_SkColliderBody = Build.Obj(KartFactory.K_ClderCarBody, car, typeof(BoxCollider)).transform;
		GameObject head = Build.Obj(KartFactory.K_ClderCarHead, car, typeof(CapsuleCollider));
		head.GetComponent<CapsuleCollider>().direction = 2;
		maker.m_SkColliderHead = head.transform;
		GameObject trigger = Build.Obj(KartFactory.K_ClderCarTrigger, car, typeof(BoxCollider));
		trigger.GetComponent<BoxCollider>().isTrigger = true;
		maker.m_SkColliderTrigger = trigger.transform;
		Transform clderWheels = Build.Obj(KartFactory.K_ClderWheels, clder).transform;
		Transform[] clders = new Transform[4];
		for (int i = 0; i < 4; i++) clders[i] = Build.Obj(KartFactory.Wheel_Clder_Names[i], clderWheels, typeof(WheelCollider)).transform;
		maker.m_SkColliderWheelFL = clders[KartFactory.W_FL];
		maker.m_SkColliderWheelFR = clders[KartFactory.W_FR];
		maker.m_SkColliderWheelRL = clders[KartFactory.W_RL];
		maker.m_SkColliderWheelRR = clders[KartFactory.W_RR];

		Transform mesh = Build.Obj(KartFactory.K_MeshRoot, t).transform;
		maker.m_SkMeshCar = Build.Obj(KartFactory.K_MeshCar, mesh).transform;
		maker.m_SkMeshRole = Build.Obj(KartFactory.K_MeshCarRole, mesh).transform;
		maker.m_SkMeshGlider = Build.Obj(KartFactory.K_MeshCarGlider, mesh).transform;
		Transform meshWheels = Build.Obj(KartFactory.K_MeshWheels, mesh).transform;
		Transform[] wheels = new Transform[4];
		for (int i = 0; i < 4; i++) wheels[i] = Build.Obj(KartFactory.Wheel_Names[i], meshWheels).transform;
		maker.m_SkMeshWheelFL = wheels[KartFactory.W_FL];
		maker.m_SkMeshWheelFR = wheels[KartFactory.W_FR];
		maker.m_SkMeshWheelRL = wheels[KartFactory.W_RL];
		maker.m_SkMeshWheelRR = wheels[KartFactory.W_RR];
		maker.m_SkMeshBase = Build.Obj(KartFactory.K_MeshWheelBase, mesh).transform;
		maker.m_SkMeshAxisF = Build.Obj(KartFactory.K_MeshWheelFAxis, mesh).transform;
		maker.m_SkMeshAxisR = Build.Obj(KartFactory.K_MeshWheelRAxis, mesh).transform;
		return maker;
	}

	// A car body: the mesh whose bounds size the colliders, the driver's anchor, laser guns and exhaust effects.
	static void Car(GameObject go)
	{
		Transform t = go.transform;
		KartBodyRefHelper body = go.AddComponent<KartBodyRefHelper>();
		body.m_BodyMesh = Build.Obj("Body", t, typeof(MeshFilter), typeof(MeshRenderer)).GetComponent<MeshFilter>();
		Mesh m = new Mesh();
		m.name = go.name;
		m.bounds = new Bounds(new Vector3(0f, 0.45f, 0f), new Vector3(1.2f, 0.8f, 1.9f));
		body.m_BodyMesh.sharedMesh = m;
		body.m_MeshBrand = body.m_BodyMesh.GetComponent<MeshRenderer>();
		body.m_RootRole = Build.Obj("RootRole", t, new Vector3(0f, 0.3f, -0.2f)).transform;
		body.m_LaserGuns = new Transform[2];
		for (int i = 0; i < 2; i++)
		{
			GameObject gun = Build.Obj("LaserGun" + i, t, new Vector3(i == 0 ? -0.6f : 0.6f, 0.4f, 0.5f), typeof(ItemLaserGun));
			gun.GetComponent<ItemLaserGun>().m_LaunchPoint = Build.Obj("LaunchPoint", gun.transform, new Vector3(0f, 0f, 0.5f)).transform;
			body.m_LaserGuns[i] = gun.transform;
		}
		body.m_TailEffects = Particles("Tail", t, 2);
		body.m_BoostEffects = Particles("Boost", t, 2);
	}

	// A driver: the Animator RoleAnimController drives.
	static void Role(GameObject go)
	{
		go.AddComponent<Animator>();
		go.AddComponent<RoleRefHelper>().roleAnim = go.GetComponent<Animator>();
	}

	static ParticleSystem[] Particles(string name, Transform parent, int count)
	{
		ParticleSystem[] list = new ParticleSystem[count];
		for (int i = 0; i < count; i++) list[i] = Build.Obj(name + i, parent, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
		return list;
	}

	// A flat ground box on the ground layer and a closed route of NSCheckPoint triggers through points.
	public static NSRouteManager Route(Transform parent, Vector3[] points)
	{
		GameObject root = Build.Obj("Route", parent);
		root.SetActive(false);
		Bounds area = new Bounds(points[0], Vector3.zero);
		foreach (Vector3 p in points) area.Encapsulate(p);
		GameObject ground = Build.Obj("Ground", root.transform, new Vector3(area.center.x, area.min.y - 0.5f, area.center.z), typeof(BoxCollider));
		ground.layer = kLayerGround;
		ground.GetComponent<BoxCollider>().size = new Vector3(area.size.x + 60f, 1f, area.size.z + 60f);

		Transform track = Build.Obj("Track", root.transform).transform;
		int n = points.Length;
		NSCheckPoint[] cps = new NSCheckPoint[n];
		float distance = 0f;
		for (int i = 0; i < n; i++)
		{
			GameObject go = Build.Obj("CheckPoint_" + i, track, points[i], typeof(BoxCollider), typeof(NSCheckPoint));
			go.layer = kLayerCheckPoint;
			go.transform.localRotation = Quaternion.LookRotation(points[(i + 1) % n] - points[(i + n - 1) % n]);
			BoxCollider box = go.GetComponent<BoxCollider>();
			box.isTrigger = true;
			// Karts start inside the head's trigger, so leaving the grid does not count a lap. The box starts above
			// the AI's side probes (0.3 over the road), which would take a trigger's side for an obstacle.
			float depth = i == 0 ? kGridDepth : 2f;
			box.center = new Vector3(0f, 2.5f, 1f - depth / 2f);
			box.size = new Vector3(kTriggerWidth, 4f, depth);
			NSCheckPoint cp = go.GetComponent<NSCheckPoint>();
			cp.theTransform = go.transform;
			cp.localLineStart = new Vector3(-kLineWidth / 2f, 0f, 0f);
			cp.localLineEnd = new Vector3(kLineWidth / 2f, 0f, 0f);
			cp.speed = kCheckPointSpeed;
			if (i > 0) distance += Vector3.Distance(points[i - 1], points[i]);
			cp.distance = distance;
			cps[i] = cp;
		}
		// The head holds the lap length; NSRouteManager reads it and sets it to 0.
		cps[0].isHead = true;
		cps[0].distance = distance + Vector3.Distance(points[n - 1], points[0]);
		for (int i = 0; i < n; i++)
		{
			cps[i].addNext(cps[(i + 1) % n]);
			cps[(i + 1) % n].addPre(cps[i]);
		}

		NSRouteManager manager = root.AddComponent<NSRouteManager>();
		// One head per track id (0..2): every track drives this route.
		manager.ckPointHeads = new NSCheckPoint[] { cps[0], cps[0], cps[0] };
		root.SetActive(true);
		return manager;
	}
}
