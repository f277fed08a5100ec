// Stand-in for Unity's immediate-mode GUI, Event, Gizmos, Graphics, Screen, QualitySettings and SystemInfo (UnityEngine):
// nothing is drawn; OnGUI sees the key events of the frame, and GUILayout lists its controls for the host.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum EventType { KeyDown, MouseUp, Repaint }

	public class Event
	{
		public static Event current { get; internal set; }
		public EventType type;
		public KeyCode keyCode;
		public bool shift;

		// The frame's events for OnGUI: a KeyDown for each key the host pressed this frame, a MouseUp when the host uses a
		// GUI control, then a Repaint.
		internal static List<Event> Frame()
		{
			List<Event> events = new List<Event>();
			bool shift = Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift);
			foreach (KeyCode key in Input.Down) events.Add(new Event { type = EventType.KeyDown, keyCode = key, shift = shift });
			if (GUILayout.sPressed != null || GUILayout.sTypedField >= 0) events.Add(new Event { type = EventType.MouseUp, shift = shift });
			events.Add(new Event { type = EventType.Repaint, shift = shift });
			return events;
		}
	}

	public class GUILayoutOption { }

	public static class GUI
	{
		public static void DrawTexture(Rect position, Texture image) { }
	}

	// Nothing is laid out: each OnGUI pass lists the controls it draws (what `show` prints), a button the host pressed
	// answers true once when drawn, and a text field the host typed into (by its order in the pass) returns that text once.
	public static class GUILayout
	{
		public static List<string> sDrawn = new List<string>();
		public static string sPressed;
		public static int sTypedField = -1;
		public static string sTyped;
		static List<string> sDrawing = new List<string>();
		static int sFields;

		internal static void BeginPass() { sFields = 0; sDrawing.Clear(); }
		internal static void EndPass() { if (Event.current.type == EventType.Repaint) sDrawn = new List<string>(sDrawing); }

		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
		public static void BeginVertical(params GUILayoutOption[] options) { }
		public static void EndVertical() { }
		public static Vector2 BeginScrollView(Vector2 scroll, params GUILayoutOption[] options) { return scroll; }
		public static void EndScrollView() { }
		public static bool Button(string text, params GUILayoutOption[] options)
		{
			sDrawing.Add("button " + text);
			if (text != sPressed) return false;
			sPressed = null;
			return true;
		}
		public static void Label(string text, params GUILayoutOption[] options) { sDrawing.Add("label " + text); }
		public static string TextField(string text, params GUILayoutOption[] options)
		{
			int field = sFields++;
			if (field == sTypedField) { text = sTyped; sTypedField = -1; }
			sDrawing.Add("field " + field + ": " + text);
			return text;
		}
		public static void FlexibleSpace() { }
		public static void Space(float pixels) { }
		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
	}

	public static class Gizmos
	{
		public static Color color { get; set; }
		public static Matrix4x4 matrix { get; set; }
		public static void DrawWireCube(Vector3 center, Vector3 size) { }
	}

	public static class Graphics
	{
		public static void Blit(Texture source, RenderTexture dest) { }
		public static void Blit(Texture source, RenderTexture dest, Material mat) { }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class QualitySettings
	{
		static int sLevel = 3;
		internal static void Reset() { sLevel = 3; }
		public static string[] names = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
		public static int GetQualityLevel() { return sLevel; }
		public static void SetQualityLevel(int index) { if (index >= 0 && index < names.Length) sLevel = index; }
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { SetQualityLevel(index); }
	}

	public static class SystemInfo
	{
		public static bool supportsRenderTextures { get { return true; } }
	}
}
