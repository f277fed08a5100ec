// The host example: plays the engine's part for the game's scripts. It registers the scenes and prefabs, loads the
// startup scene, runs frames, and reads typed commands (press/hold/release KEY, click NAME, wait SECONDS, show, focus on/off, quit).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

public static class Host
{
	public const float Frame = 0.02f;

	// A fresh start of the player: the scenes and prefabs registered, the startup scene loaded.
	public static void Start()
	{
		Reset();
		Load();
	}

	// The startup scene and its first frame, which goes on to the splash, and the splash's first frame.
	public static void Load()
	{
		Engine.Load(Scenes.Startup);
		Engine.Step(Frame);
		Engine.Step(Frame);
	}

	public static void Reset()
	{
		Engine.Reset();
		Resources.sRegistered.Clear();
		Prefabs.Register();
		Scenes.Register();
	}

	public static void Wait(float seconds)
	{
		for (float t = 0f; t < seconds - 1e-4f; t += Frame) Engine.Step(Frame);
	}

	public static GameObject Find(string name)
	{
		foreach (GameObject go in Engine.SceneObjects())
			if (go.activeInHierarchy && go.name == name) return go;
		return null;
	}

	// A click on the named button, as NGUI's UICamera sends it; then one frame.
	public static bool Click(string name)
	{
		GameObject go = Find(name);
		UIButton button = go != null ? go.GetComponent<UIButton>() : null;
		// A disabled NGUI button takes no clicks.
		if (go == null || (button != null && !button.isEnabled)) return false;
		go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		Engine.Step(Frame);
		return true;
	}

	// The pointer resting on the named object, as NGUI's UICamera sends OnHover; then one frame.
	public static bool Hover(string name)
	{
		GameObject go = Find(name);
		if (go == null) return false;
		go.SendMessage("OnHover", true, SendMessageOptions.DontRequireReceiver);
		Engine.Step(Frame);
		return true;
	}

	// The end of the program, as Unity ends it: every object gets OnApplicationQuit.
	public static void Quit()
	{
		foreach (GameObject go in Engine.SceneObjects()) go.SendMessage("OnApplicationQuit", SendMessageOptions.DontRequireReceiver);
	}

	public static void Press(KeyCode key) { Input.KeyDown(key, false); Engine.Step(Frame); }

	// What a player sees: the scene, the active labels, sprites and textures, and the karts' lap, rank and position.
	public static string Show()
	{
		StringBuilder sb = new StringBuilder("scene " + Application.loadedLevelName + "\n");
		foreach (GameObject go in Engine.SceneObjects())
		{
			if (!go.activeInHierarchy) continue;
			UILabel label = go.GetComponent<UILabel>();
			if (label != null && label.enabled && !string.IsNullOrEmpty(label.text)) sb.Append("label " + go.name + ": " + label.text + "\n");
			UISprite sprite = go.GetComponent<UISprite>();
			if (sprite != null && sprite.enabled && !string.IsNullOrEmpty(sprite.spriteName)) sb.Append("sprite " + go.name + ": " + sprite.spriteName + (sprite.color == Color.gray ? " (gray)" : "") + "\n");
			UITexture texture = go.GetComponent<UITexture>();
			if (texture != null && texture.enabled) sb.Append("texture " + go.name + "\n");
			sb.Append(Race.Marker(go));
			foreach (AudioSource source in go.GetComponents<AudioSource>())
				if (source.isPlaying && source.clip != null) sb.Append("audio " + source.clip.name + (source.mute ? " muted" : " playing") + "\n");
			NSRouteController kart = go.GetComponent<NSRouteController>();
			if (kart != null) sb.Append("kart " + go.name + ": lap " + kart.Laps + " rank " + kart.Rank + " at " + go.transform.position + "\n");
		}
		sb.Append(Tools.Show());
		return sb.ToString();
	}

	public static void Run(TextReader input, TextWriter output)
	{
		string line;
		while ((line = input.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(new char[] { ' ' }, 2);
			string arg = words.Length > 1 ? words[1].Trim() : "";
			switch (words[0])
			{
				case "press": Press(Key(arg)); break;
				case "hold": Input.KeyDown(Key(arg), true); Engine.Step(Frame); break;
				case "release": Input.KeyUp(Key(arg)); Engine.Step(Frame); break;
				case "click": if (!Click(arg)) output.WriteLine("no button " + arg); break;
				case "hover": if (!Hover(arg)) output.WriteLine("no object " + arg); break;
				case "wait": Wait(float.Parse(arg, CultureInfo.InvariantCulture)); break;
				case "show": output.Write(Show()); break;
				case "focus": Race.Focus(arg != "off"); break;
				case "load": case "gui": case "field": Tools.Command(words[0], arg, output); break;
				case "quit": Quit(); return;
				case "": break;
				default: output.WriteLine("commands: press KEY, hold KEY, release KEY, click NAME, hover NAME, wait SECONDS, show, focus on|off, load SCENE, gui TEXT, field N TEXT, quit"); break;
			}
		}
		Quit();
	}

	static KeyCode Key(string name) { return (KeyCode)Enum.Parse(typeof(KeyCode), name, true); }
}

public static class Program
{
	public static void Main()
	{
		Host.Start();
		Host.Run(Console.In, Console.Out);
	}
}
