// Stand-in for Unity's Component, Behaviour and MonoBehaviour (UnityEngine): the scripts' base classes, with coroutines and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject m_GameObject;
		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject.transform; } }
		// A component's name is its object's name.
		public override string name
		{
			get { return m_GameObject != null ? m_GameObject.name : base.name; }
			set { if (m_GameObject != null) m_GameObject.name = value; else base.name = value; }
		}
		public string tag { get { return m_GameObject.tag; } set { m_GameObject.tag = value; } }

		public Component GetComponent(Type type) { return m_GameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return m_GameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return m_GameObject.GetComponent(type); }
		public T[] GetComponents<T>() where T : Component { return m_GameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() where T : Component
		{
			foreach (T c in GetComponentsInChildren<T>(false)) return c;
			return null;
		}
		public T[] GetComponentsInChildren<T>() where T : Component { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			List<T> list = new List<T>();
			Collect(transform, includeInactive, list);
			return list.ToArray();
		}
		static void Collect<T>(Transform t, bool includeInactive, List<T> list) where T : Component
		{
			if (!includeInactive && !t.gameObject.activeInHierarchy) return;
			list.AddRange(t.gameObject.GetComponents<T>());
			foreach (Transform child in t.m_Children.ToArray()) Collect(child, includeInactive, list);
		}

		public void SendMessage(string method) { m_GameObject.SendMessage(method); }
		public void SendMessage(string method, object value) { m_GameObject.SendMessage(method, value); }
		public void SendMessage(string method, SendMessageOptions options) { m_GameObject.SendMessage(method, options); }
		public void SendMessage(string method, object value, SendMessageOptions options) { m_GameObject.SendMessage(method, value, options); }
		public void BroadcastMessage(string method) { m_GameObject.BroadcastMessage(method); }
		public void BroadcastMessage(string method, object value) { m_GameObject.BroadcastMessage(method, value); }
		public void BroadcastMessage(string method, SendMessageOptions options) { m_GameObject.BroadcastMessage(method, options); }
		public void BroadcastMessage(string method, object value, SendMessageOptions options) { m_GameObject.BroadcastMessage(method, value, options); }

		public Rigidbody rigidbody { get { return m_GameObject.rigidbody; } }
		public Collider collider { get { return m_GameObject.collider; } }
		public Renderer renderer { get { return m_GameObject.renderer; } }
		public Animation animation { get { return m_GameObject.animation; } }
		public ParticleSystem particleSystem { get { return m_GameObject.particleSystem; } }
		public AudioSource audio { get { return m_GameObject.audio; } }
		public Camera camera { get { return m_GameObject.camera; } }

		// What a component does when its object becomes (in)active; Behaviour runs the script messages.
		internal virtual void OnActiveChanged(bool active) { }
	}

	public class Behaviour : Component
	{
		internal bool m_Enabled = true;
		internal bool m_Awoken, m_Started, m_EnabledCalled;
		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value) return;
				m_Enabled = value;
				if (m_Awoken && gameObject.activeInHierarchy) Engine.EnableChanged(this);
			}
		}
		public bool isActiveAndEnabled { get { return m_Enabled && gameObject.activeInHierarchy; } }
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		internal MonoBehaviour m_Owner;
		internal object m_Wait;
		internal float m_WaitUntil;
		internal int m_WaitFrame;
		internal bool m_Done;
	}

	public class MonoBehaviour : Behaviour
	{
		internal List<Coroutine> m_Coroutines = new List<Coroutine>();
		internal List<Engine.Invocation> m_Invokes = new List<Engine.Invocation>();

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine co = new Coroutine();
			co.m_Owner = this;
			co.m_Stack.Push(routine);
			m_Coroutines.Add(co);
			// The routine runs to its first yield even when the object is inactive; Unity refuses
			// to start a coroutine on an inactive object and logs an error.
			Engine.Resume(co);
			return co;
		}
		public Coroutine StartCoroutine(string method)
		{
			return StartCoroutine((IEnumerator)GetType().GetMethod(method, Engine.AnyInstance).Invoke(this, null));
		}
		public void Invoke(string method, float time)
		{
			Engine.Invocation inv = new Engine.Invocation();
			inv.method = method;
			inv.at = Time.time + time;
			m_Invokes.Add(inv);
		}

	}
}
