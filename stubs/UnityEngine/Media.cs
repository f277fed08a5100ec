// Stand-in for Unity's rendering, audio, animation and particle components (UnityEngine): state only, nothing is
// drawn or heard; what the game waits on (a played clip, a particle system) ends by time.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object { }
	public class Texture : Object { public int width; public int height; }
	public class Texture2D : Texture
	{
		Color[] m_Pixels;
		public Texture2D(int width, int height) { this.width = width; this.height = height; m_Pixels = new Color[width * height]; }
		public void SetPixel(int x, int y, Color color) { m_Pixels[y * width + x] = color; }
		public void Apply() { }
	}
	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
	}
	public class Mesh : Object
	{
		/// <summary>
		/// A plain field here, so assigning triangles leaves it unchanged; Unity recalculates the
		/// bounds when triangles are assigned.
		/// </summary>
		public Bounds bounds;
		public Vector3[] vertices;
		public Vector3[] normals;
		public Vector4[] tangents;
		public int[] triangles;
		public Color[] colors;
		public Vector2[] uv;
		public void Clear() { vertices = normals = null; tangents = null; triangles = null; colors = null; uv = null; }
		public void MarkDynamic() { }
	}

	public class Material : Object
	{
		public Shader shader;
		public Color color = Color.white;
		public Texture mainTexture;
		Dictionary<string, object> m_Values = new Dictionary<string, object>();
		public Material() { }
		public Material(Material source) { shader = source.shader; color = source.color; mainTexture = source.mainTexture; m_Values = new Dictionary<string, object>(source.m_Values); }
		public void SetFloat(string name, float value) { m_Values[name] = value; }
		public void SetTexture(string name, Texture value) { m_Values[name] = value; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
		/// <summary>
		/// A box of size lossyScale centred on the transform's position; Unity's Renderer.bounds
		/// encloses the drawn geometry in world space.
		/// </summary>
		public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
	}
	public class MeshRenderer : Renderer { }
	public class LineRenderer : Renderer
	{
		public Vector3[] m_Points = new Vector3[2];
		public void SetPosition(int index, Vector3 position) { m_Points[index] = position; }
	}
	/// <summary>
	/// Two independent fields here; in Unity, reading mesh gives a per-object copy of sharedMesh.
	/// </summary>
	public class MeshFilter : Component { public Mesh mesh; public Mesh sharedMesh; }

	public class Camera : Behaviour
	{
		/// <summary>
		/// Checks only the tag; Unity's Camera.main returns the first enabled camera tagged
		/// MainCamera.
		/// </summary>
		public static Camera main { get { foreach (Camera c in Object.FindObjectsOfType(typeof(Camera))) if (c.tag == "MainCamera") return c; return null; } }
		public static Camera current { get; internal set; }
		public Rect rect = new Rect(0f, 0f, 1f, 1f);
		public float fieldOfView = 60f;
		public float fov { get { return fieldOfView; } set { fieldOfView = value; } }
		public float aspect { get { return rect.height <= 0f ? 1f : (Screen.width * rect.width) / (Screen.height * rect.height); } }
		// A perspective projection along the camera's forward axis into the camera's viewport (0..1).
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 p = transform.InverseTransformPoint(position);
			float t = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			float z = Mathf.Abs(p.z) < 1e-5f ? 1e-5f : p.z;
			return new Vector3(0.5f + p.x / (z * t * aspect) * 0.5f, 0.5f + p.y / (z * t) * 0.5f, p.z);
		}
	}
	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
		public static bool pause;
	}

	public class AudioClip : Object { public float length; }
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool mute;
		public bool loop;
		public bool playOnAwake = true;
		public float time;
		public float pan;
		bool m_Playing;
		float m_EndTime;
		/// <summary>
		/// The end time is clip.length after Play, ignoring pitch; in Unity a higher pitch ends the
		/// clip sooner.
		/// </summary>
		public bool isPlaying { get { return m_Playing && (loop || Time.time < m_EndTime); } }
		public void Play() { m_Playing = true; m_EndTime = Time.time + (clip != null ? clip.length : 0f); }
		/// <summary>
		/// The scheduled time is ignored and playback starts at once; Unity starts the clip at that
		/// audio DSP time.
		/// </summary>
		public void PlayScheduled(double time) { Play(); }
		public void Stop() { m_Playing = false; }
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
		internal override void OnActiveChanged(bool active)
		{
			if (active && playOnAwake && clip != null && enabled && !m_Playing) Play();
			if (!active) m_Playing = false;
		}
	}

	public class AnimationClip : Object { public float length; }
	public class Animation : Behaviour
	{
		public AnimationClip clip;
		Dictionary<string, AnimationClip> m_Clips = new Dictionary<string, AnimationClip>();
		string m_Playing;
		float m_EndTime;
		public void AddClip(AnimationClip clip, string name) { m_Clips[name] = clip; }
		public bool isPlaying { get { return m_Playing != null && Time.time < m_EndTime; } }
		public bool Play() { return Play(clip != null ? clip.name : ""); }
		public bool Play(string name)
		{
			AnimationClip c;
			m_Playing = name;
			m_EndTime = Time.time + (m_Clips.TryGetValue(name, out c) && c != null ? c.length : 0f);
			// Always true, even for a name never given to AddClip, which then ends at once;
			// Unity's Animation.Play returns false when the clip cannot be played.
			return true;
		}
		public void CrossFade(string name) { Play(name); }
		public void Stop() { m_Playing = null; }
		public void Rewind() { if (m_Playing != null) Play(m_Playing); }
	}

	public struct AnimatorStateInfo
	{
		public int nameHash;
	}
	public class Animator : Behaviour
	{
		public float speed = 1f;
		Dictionary<int, object> m_Params = new Dictionary<int, object>();
		int m_State;
		/// <summary>
		/// This hash is not Unity's, so ids only match other ids made by this stub, not hash values
		/// taken from Unity.
		/// </summary>
		public static int StringToHash(string name) { int h = 17; foreach (char c in name) h = h * 31 + c; return h; }
		public void SetBool(string name, bool value) { m_Params[StringToHash(name)] = value; }
		public void SetBool(int id, bool value) { m_Params[id] = value; }
		public bool GetBool(int id) { object v; return m_Params.TryGetValue(id, out v) && (bool)v; }
		public bool GetBool(string name) { return GetBool(StringToHash(name)); }
		public void SetLayerWeight(int layer, float weight) { }
		public void SetFloat(string name, float value) { m_Params[StringToHash(name)] = value; }
		public void SetInteger(string name, int value) { m_Params[StringToHash(name)] = value; }
		public void Play(string name) { m_State = StringToHash(name); }
		public void CrossFade(string name, float duration) { m_State = StringToHash(name); }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { AnimatorStateInfo i = new AnimatorStateInfo(); i.nameHash = m_State; return i; }
	}

	public class ParticleSystem : Component
	{
		public float duration;
		public float startDelay;
		public float emissionRate = 10f;
		public bool loop;
		public bool playOnAwake = true;
		public float time { get { return m_Playing ? Time.time - m_Start : 0f; } set { m_Start = Time.time - value; } }
		bool m_Playing;
		float m_Start;
		public bool isPlaying { get { return m_Playing && (loop || time < startDelay + duration); } }
		public bool isStopped { get { return !isPlaying; } }
		public void Play() { Play(true); }
		public void Play(bool withChildren)
		{
			m_Playing = true; m_Start = Time.time;
			if (withChildren) foreach (Transform c in transform) { ParticleSystem ps = c.GetComponent<ParticleSystem>(); if (ps != null) ps.Play(true); }
		}
		public void Stop() { Stop(true); }
		public void Stop(bool withChildren)
		{
			m_Playing = false;
			if (withChildren) foreach (Transform c in transform) { ParticleSystem ps = c.GetComponent<ParticleSystem>(); if (ps != null) ps.Stop(true); }
		}
		public void Clear() { }
		internal override void OnActiveChanged(bool active)
		{
			if (active && playOnAwake) Play(false);
		}
	}

	public class WheelCollider : Collider
	{
		public float radius = 0.5f;
		public Vector3 center;
		public float suspensionDistance = 0.1f;
	}

	public class ScriptableObject : Object
	{
		public static ScriptableObject CreateInstance(Type type) { ScriptableObject o = (ScriptableObject)Activator.CreateInstance(type); o.name = type.Name; return o; }
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
	}
}
