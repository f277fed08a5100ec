// Stand-in for the Unity engine's player loop: the scene's objects, life-cycle messages, coroutines, Invoke,
// SendMessage, Instantiate and Destroy, scene loading through loaders the host registers, and the frame step (OnGUI last).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		// Objects made while this is set are assets (prefabs): never awoken, updated or found.
		public static bool sBuildingAssets;
		// The host's loader for each scene name.
		public static Dictionary<string, Action> sScenes = new Dictionary<string, Action>();
		public static string sLoadedLevel = "";

		internal class Invocation { public string method; public float at; }
		static List<GameObject> sObjects = new List<GameObject>();
		static List<KeyValuePair<Object, float>> sDestroyQueue = new List<KeyValuePair<Object, float>>();
		static List<Component> sPendingAwake;
		static int sLoadDepth;
		static float sFixedAccum;
		internal static AsyncOperation sPendingLoad;
		static Dictionary<string, MethodInfo> sMethods = new Dictionary<string, MethodInfo>();

		internal static void Register(GameObject go) { sObjects.Add(go); }
		public static GameObject[] SceneObjects()
		{
			sObjects.RemoveAll(g => g.m_Destroyed);
			return sObjects.ToArray();
		}

		// Forgets every object and queued work: a fresh start of the player.
		public static void Reset()
		{
			sObjects.Clear(); sDestroyQueue.Clear(); sPendingAwake = null; sLoadDepth = 0; sPendingLoad = null;
			sFixedAccum = 0f; sLoadedLevel = ""; sBuildingAssets = false;
			Time.Reset(); Input.Reset(); Resources.Reset(); QualitySettings.Reset(); Physics.Reset();
		}

		// While a scene is built, Awake waits until every field is set, as when Unity loads a scene.
		public static void BeginLoad() { if (sLoadDepth++ == 0) sPendingAwake = new List<Component>(); }
		public static void EndLoad()
		{
			if (--sLoadDepth > 0) return;
			List<Component> pending = sPendingAwake;
			sPendingAwake = null;
			foreach (Component c in pending) if (c != null && c.gameObject.activeInHierarchy) Awaken(c);
		}

		internal static MethodInfo Method(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo m;
			if (sMethods.TryGetValue(key, out m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(AnyInstance | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length <= 1 && !mi.IsGenericMethod) { m = mi; break; }
			sMethods[key] = m;
			return m;
		}
		// Calls a script message; returns whether the component has it.
		public static bool Call(Component c, string name, object arg)
		{
			MethodInfo m = Method(c.GetType(), name);
			if (m == null) return false;
			object result;
			try
			{
				result = m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException.ToString());
				return true;
			}
			// Any message returning IEnumerator, Awake and Update included, becomes a coroutine
			// here; Unity does this for Start and event messages but rejects Awake, Update and the
			// like as coroutines with an error.
			if (result is IEnumerator && c is MonoBehaviour) ((MonoBehaviour)c).StartCoroutine((IEnumerator)result);
			return true;
		}
		internal static bool Send(GameObject go, string method, object value)
		{
			bool any = false;
			foreach (Component c in go.m_Components.ToArray())
				if (c is MonoBehaviour && c != null) any |= Call(c, method, value);
			return any;
		}

		internal static void Awaken(Component c)
		{
			if (sPendingAwake != null) { sPendingAwake.Add(c); return; }
			Behaviour b = c as Behaviour;
			if (b == null) { c.OnActiveChanged(true); return; }
			if (!b.m_Awoken)
			{
				b.m_Awoken = true;
				Call(b, "Awake", null);
			}
			if (b.m_Enabled && !b.m_EnabledCalled && b != null && b.gameObject.activeInHierarchy)
			{
				b.m_EnabledCalled = true;
				Call(b, "OnEnable", null);
			}
			c.OnActiveChanged(true);
		}
		static void Sleep(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b != null && b.m_EnabledCalled)
			{
				b.m_EnabledCalled = false;
				Call(b, "OnDisable", null);
			}
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null) foreach (Coroutine co in mb.m_Coroutines.ToArray()) StopCoroutine(co);
			c.OnActiveChanged(false);
		}
		internal static void ActiveChanged(GameObject go, bool active)
		{
			if (go.m_Asset) return;
			foreach (Component c in go.m_Components.ToArray())
			{
				if (active) Awaken(c); else Sleep(c);
			}
			foreach (Transform child in go.transform.m_Children.ToArray())
				if (child.gameObject.m_Active) ActiveChanged(child.gameObject, active);
		}
		internal static void EnableChanged(Behaviour b)
		{
			if (b.m_Enabled && !b.m_EnabledCalled) { b.m_EnabledCalled = true; Call(b, "OnEnable", null); }
			else if (!b.m_Enabled && b.m_EnabledCalled) { b.m_EnabledCalled = false; Call(b, "OnDisable", null); }
		}

		// Coroutines: runs one until it waits; a nested IEnumerator runs inside it.
		internal static void Resume(Coroutine co)
		{
			co.m_Wait = null;
			while (!co.m_Done)
			{
				if (co.m_Stack.Count == 0) { StopCoroutine(co); return; }
				IEnumerator e = co.m_Stack.Peek();
				bool moved;
				try { moved = e.MoveNext(); }
				catch (Exception ex) { Debug.LogError(ex.ToString()); StopCoroutine(co); return; }
				if (!moved) { co.m_Stack.Pop(); continue; }
				object cur = e.Current;
				if (cur is IEnumerator) { co.m_Stack.Push((IEnumerator)cur); continue; }
				co.m_Wait = cur ?? co;
				if (cur is WaitForSeconds) co.m_WaitUntil = Time.time + ((WaitForSeconds)cur).m_Seconds;
				co.m_WaitFrame = Time.frameCount;
				return;
			}
		}
		static bool Ready(Coroutine co)
		{
			object w = co.m_Wait;
			if (w is WaitForSeconds) return Time.time >= co.m_WaitUntil;
			if (w is Coroutine && w != co) return ((Coroutine)w).m_Done;
			if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
			// A yield of null or WaitForEndOfFrame resumes on the next frame; in Unity,
			// WaitForEndOfFrame resumes at the end of the same frame, after rendering.
			return Time.frameCount > co.m_WaitFrame;
		}
		internal static void StopCoroutine(Coroutine co)
		{
			if (co == null) return;
			co.m_Done = true;
			co.m_Owner.m_Coroutines.Remove(co);
		}

		internal static void QueueDestroy(Object obj, float at) { sDestroyQueue.Add(new KeyValuePair<Object, float>(obj, at)); }
		internal static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform.m_Children.ToArray()) DestroyNow(child.gameObject);
				if (!go.m_Asset && go.activeInHierarchy) foreach (Component c in go.m_Components.ToArray()) Sleep(c);
				foreach (Component c in go.m_Components.ToArray())
				{
					if (c is Behaviour && ((Behaviour)c).m_Awoken) Call(c, "OnDestroy", null);
					c.m_Destroyed = true;
				}
				go.transform.SetParentLocal(null);
				go.m_Destroyed = true;
				return;
			}
			Component comp = obj as Component;
			if (comp != null)
			{
				if (comp is Transform) { DestroyNow(comp.gameObject); return; }
				if (comp.gameObject.activeInHierarchy) Sleep(comp);
				if (comp is Behaviour && ((Behaviour)comp).m_Awoken) Call(comp, "OnDestroy", null);
				comp.gameObject.m_Components.Remove(comp);
			}
			obj.m_Destroyed = true;
		}

		// Instantiate: copies the hierarchy with its components and points references inside it at the copies.
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject srcGo = original is Component ? ((Component)original).gameObject : original as GameObject;
			if (srcGo == null)
			{
				Object copy = (Object)CopyValue(original, new Dictionary<object, object>());
				copy.NewIdentity();
				return copy;
			}
			Dictionary<object, object> map = new Dictionary<object, object>();
			bool wasAssets = sBuildingAssets;
			sBuildingAssets = true;
			GameObject root = CopyObject(srcGo, map);
			sBuildingAssets = wasAssets;
			foreach (object o in new List<object>(map.Values))
				if (o is Component && !(o is Transform)) RemapFields(o, map);
			root.transform.localPosition = position ?? srcGo.transform.position;
			root.transform.localRotation = rotation ?? srcGo.transform.rotation;
			root.name = srcGo.name + "(Clone)";
			SetAsset(root, wasAssets);
			if (!wasAssets && root.activeInHierarchy)
			{
				BeginLoad();
				ActiveChanged(root, true);
				EndLoad();
			}
			return (Object)map[original];
		}
		static void SetAsset(GameObject go, bool asset)
		{
			go.m_Asset = asset;
			if (!asset) Register(go);
			foreach (Transform c in go.transform.m_Children) SetAsset(c.gameObject, asset);
		}
		static GameObject CopyObject(GameObject src, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(src.name);
			go.layer = src.layer; go.tag = src.tag; go.m_Active = src.m_Active;
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			foreach (Component c in src.m_Components)
			{
				if (c is Transform || c == null) continue;
				Component copy = (Component)c.CloneShallow();
				copy.NewIdentity();
				copy.m_Destroyed = false;
				Behaviour b = copy as Behaviour;
				if (b != null) { b.m_Awoken = b.m_Started = b.m_EnabledCalled = false; }
				MonoBehaviour mb = copy as MonoBehaviour;
				if (mb != null) { mb.m_Coroutines = new List<Coroutine>(); mb.m_Invokes = new List<Invocation>(); }
				go.Attach(copy);
				map[c] = copy;
			}
			foreach (Transform child in src.transform.m_Children)
				CopyObject(child.gameObject, map).transform.SetParentLocal(go.transform);
			return go;
		}
		static bool IsEngineField(FieldInfo f)
		{
			Type d = f.DeclaringType;
			return d == typeof(Object) || d == typeof(Component) || d == typeof(Behaviour) || d == typeof(MonoBehaviour) || d == typeof(Transform);
		}
		static void RemapFields(object target, Dictionary<object, object> map)
		{
			for (Type t = target.GetType(); t != null && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(AnyInstance | BindingFlags.DeclaredOnly))
				{
					if (IsEngineField(f) || f.IsInitOnly) continue;
					object v = f.GetValue(target);
					if (v != null) f.SetValue(target, CopyValue(v, map));
				}
		}
		// Serialized values are copied per instance; engine objects inside the copied hierarchy become their copies.
		static object CopyValue(object v, Dictionary<object, object> map)
		{
			if (v == null) return null;
			object mapped;
			if (map.TryGetValue(v, out mapped)) return mapped;
			if (v is Object) return v;
			Type t = v.GetType();
			if (t.IsPrimitive || t.IsEnum || v is string || v is Delegate || t.IsValueType) return v;
			if (v is Array)
			{
				Array a = (Array)((Array)v).Clone();
				for (int i = 0; i < a.Length; i++) a.SetValue(CopyValue(a.GetValue(i), map), i);
				return a;
			}
			if (v is IList && t.IsGenericType)
			{
				IList list = (IList)Activator.CreateInstance(t);
				foreach (object o in (IList)v) list.Add(CopyValue(o, map));
				return list;
			}
			if (t.IsDefined(typeof(SerializableAttribute), false))
			{
				object copy = typeof(object).GetMethod("MemberwiseClone", AnyInstance).Invoke(v, null);
				map[v] = copy;
				RemapFields(copy, map);
				return copy;
			}
			// Any other reference, such as a Dictionary, stays shared between original and copy;
			// Unity copies only serialized fields, so a non-serialized one in the copy keeps its
			// field initializer's value.
			return v;
		}

		// One frame of the player: Start, fixed steps and physics, Update, coroutines, Invoke, LateUpdate, destroys, loads.
		public static void Step(float dt)
		{
			Time.BeginFrame(dt);
			StartNew();
			sFixedAccum += Time.deltaTime;
			while (sFixedAccum >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0f)
			{
				sFixedAccum -= Time.fixedDeltaTime;
				Time.sInFixed = true;
				foreach (Behaviour b in Live()) if (b.m_Started) Call(b, "FixedUpdate", null);
				Physics.Step(Time.fixedDeltaTime);
				Time.sInFixed = false;
			}
			StartNew();
			foreach (Behaviour b in Live()) if (b.m_Started) Call(b, "Update", null);
			foreach (GameObject go in SceneObjects())
				foreach (Component c in go.m_Components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null || mb.m_Destroyed || !go.activeInHierarchy) continue;
					foreach (Coroutine co in mb.m_Coroutines.ToArray()) if (!co.m_Done && Ready(co)) Resume(co);
					foreach (Invocation inv in mb.m_Invokes.ToArray())
					{
						if (Time.time < inv.at || !mb.m_Invokes.Contains(inv)) continue;
						mb.m_Invokes.Remove(inv);
						Call(mb, inv.method, null);
					}
				}
			foreach (Behaviour b in Live()) if (b.m_Started) Call(b, "LateUpdate", null);
			List<Behaviour> gui = Live().FindAll(b => b.m_Started && Method(b.GetType(), "OnGUI") != null);
			foreach (Event e in Event.Frame())
			{
				Event.current = e;
				GUILayout.BeginPass();
				foreach (Behaviour b in gui) if (b != null && b.isActiveAndEnabled) Call(b, "OnGUI", null);
				GUILayout.EndPass();
			}
			// Queued destroys run after OnGUI, so an object destroyed during Update still gets
			// this frame's OnGUI; Unity destroys it after the Update loop, before rendering and
			// OnGUI.
			foreach (KeyValuePair<Object, float> d in sDestroyQueue.ToArray())
				if (Time.time >= d.Value || d.Key == null) { sDestroyQueue.Remove(d); DestroyNow(d.Key); }
			Time.EndFrame();
			Input.EndFrame();
			if (sPendingLoad != null && sPendingLoad.allowSceneActivation) LoadNow(sPendingLoad);
		}
		// Start before a script's first FixedUpdate or Update, also for scripts that other Starts bring in.
		static void StartNew()
		{
			bool any = true;
			while (any)
			{
				any = false;
				foreach (Behaviour b in Live())
					if (!b.m_Started && b != null && b.isActiveAndEnabled) { b.m_Started = any = true; Call(b, "Start", null); }
			}
		}
		static List<Behaviour> Live()
		{
			List<Behaviour> list = new List<Behaviour>();
			foreach (GameObject go in SceneObjects())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.m_Components)
				{
					Behaviour b = c as Behaviour;
					if (b != null && b.m_Enabled && b.m_Awoken) list.Add(b);
				}
			}
			return list;
		}

		internal static AsyncOperation RequestLoad(string level)
		{
			AsyncOperation op = new AsyncOperation();
			op.m_Level = level;
			sPendingLoad = op;
			return op;
		}
		static void LoadNow(AsyncOperation op)
		{
			sPendingLoad = null;
			foreach (GameObject go in SceneObjects())
				if (go.transform.parent == null && !go.m_KeepOnLoad) DestroyNow(go);
			sLoadedLevel = op.m_Level;
			sDestroyQueue.RemoveAll(d => d.Key == null);
			BeginLoad();
			// An unregistered scene name throws KeyNotFoundException here; Unity logs an error
			// that the level can't be loaded.
			sScenes[op.m_Level]();
			EndLoad();
			op.m_Done = true;
		}
		// Loads a scene at once, as the player does at startup.
		public static void Load(string level) { LoadNow(RequestLoad(level)); }
	}

	public class AsyncOperation : YieldInstruction
	{
		internal string m_Level;
		internal bool m_Done;
		public bool allowSceneActivation = true;
		public bool isDone { get { return m_Done; } }

	}
}
