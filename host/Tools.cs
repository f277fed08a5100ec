// The host example: the maker's tool scenes, one small scene per tool — KartEditor (KartEditorLogic and its preview
// kart), TestDriver (a kart driven by TestDriver, its pose kept by RecordPosAndRestart) and UISelectedLevel (the level
// buttons and the KartAttributesModifier tuning panel) — and the typed commands that open a scene and use a panel.
using System.IO;
using System.Text;
using UnityEngine;

public static class Tools
{
	public static void Register()
	{
		Engine.sScenes["KartEditor"] = LoadKartEditor;
		Engine.sScenes["TestDriver"] = LoadTestDriver;
		Engine.sScenes["UISelectedLevel"] = LoadSelectedLevel;
	}

	// The player's kart skeleton as a tool scene holds it: no race HUD, so no KartInput.
	static GameObject Kart(GameObject kart, string name)
	{
		kart.name = name;
		Object.DestroyImmediate(kart.GetComponent<KartInput>());
		return kart;
	}

	// The editor: the skeleton that KartEditorLogic fills with parts, and a pre/next button pair per part.
	static void LoadKartEditor()
	{
		GameObject kart = Kart((GameObject)Object.Instantiate(KartFactory.Instance.kartSkeleton), "EditorKart");
		kart.SetActive(true);
		GameObject go = Build.Obj("KartEditor", null);
		go.AddComponent<KartEditorLogic>().kart = kart.GetComponent<KartMaker>();
		foreach (string part in new string[] { "Wheel", "Car", "Role", "Glider", "WheelBase" })
		{
			Build.Button("btnPre" + part, go.transform, go, "pre" + part);
			Build.Button("btnNext" + part, go.transform, go, "next" + part);
		}
	}

	// A kart with the first parts on a flat ground, driven by the script; no route.
	static void LoadTestDriver()
	{
		GameObject ground = Build.Obj("Ground", null, new Vector3(0f, -0.5f, 0f), typeof(BoxCollider));
		ground.layer = Karts.kLayerGround;
		ground.GetComponent<BoxCollider>().size = new Vector3(400f, 1f, 400f);
		KartChart chart = new KartChart();
		chart.wheel = KartFactory.Instance.prefabWheels[0];
		chart.car = KartFactory.Instance.prefabKarts[0];
		chart.role = KartFactory.Instance.prefabRoles[0];
		chart.glider = KartFactory.Instance.prefabGliders[0];
		GameObject kart = Kart(KartFactory.Instance.createPlayerKart(chart, false), "TestKart");
		Object.DestroyImmediate(kart.GetComponent<NSRouteController>());
		kart.AddComponent<TestDriver>();
		kart.AddComponent<RecordPosAndRestart>();
		kart.SetActive(true);
	}

	// The level buttons of the current world, and the tuning panel drawn over them.
	static void LoadSelectedLevel()
	{
		GameObject go = Build.Obj("UISelectedLevel", null);
		NSSelectedLevelLogic logic = go.AddComponent<NSSelectedLevelLogic>();
		logic.levelButtons = new UIButton[3];
		for (int i = 0; i < logic.levelButtons.Length; i++)
			logic.levelButtons[i] = Build.Button("btnLevel" + (i + 1), go.transform, go, "buttonClick").AddComponent<UIButton>();
		go.AddComponent<KartAttributesModifier>();
	}

	// What the tools show: the preview kart's parts, the driven kart's pose, and the controls the GUI panel drew.
	public static string Show()
	{
		StringBuilder sb = new StringBuilder();
		foreach (Object o in Object.FindObjectsOfType(typeof(KartEditorLogic)))
		{
			KartMaker maker = ((KartEditorLogic)o).kart;
			sb.Append("preview " + maker.name + ":");
			foreach (Transform anchor in new Transform[] { maker.m_SkMeshCar, maker.m_SkMeshWheelFL, maker.m_SkMeshGlider, maker.m_SkMeshBase })
				foreach (Transform part in anchor) sb.Append(" " + part.name);
			sb.Append((maker.m_SkRole != null ? " " + maker.m_SkRole.name : "") + "\n");
		}
		foreach (Object o in Object.FindObjectsOfType(typeof(TestDriver)))
		{
			Transform t = ((TestDriver)o).transform;
			sb.Append("kart " + t.name + " at " + t.position + " heading " + t.rotation.eulerAngles.y.ToString("0") + "\n");
		}
		foreach (string control in GUILayout.sDrawn) sb.Append("gui " + control + "\n");
		return sb.ToString();
	}

	// `load SCENE`, `gui TEXT` (press the GUI button showing TEXT), `field N TEXT` (type TEXT into the N-th text field).
	public static void Command(string command, string arg, TextWriter output)
	{
		if (command == "load")
		{
			if (!Engine.sScenes.ContainsKey(arg)) { output.WriteLine("no scene " + arg); return; }
			Engine.Load(arg);
		}
		else if (command == "gui")
		{
			if (!GUILayout.sDrawn.Contains("button " + arg)) { output.WriteLine("no gui button " + arg); return; }
			GUILayout.sPressed = arg;
		}
		else
		{
			string[] words = arg.Split(new char[] { ' ' }, 2);
			int field;
			if (!int.TryParse(words[0], out field) || !GUILayout.sDrawn.Exists(c => c.StartsWith("field " + field + ":"))) { output.WriteLine("no field " + words[0]); return; }
			GUILayout.sTypedField = field;
			GUILayout.sTyped = words.Length > 1 ? words[1] : "";
		}
		Engine.Step(Host.Frame);
	}
}
