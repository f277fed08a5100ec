/*
 * A singleton audio service that the static constructor builds on a hidden, persistent GameObject.
 * It owns one looping music source, one UI source and a pool of reusable AudioSourceBehaviour
 * objects. Positional sounds fan out to every VirtualListener, which turns an emitter's position
 * in the listener's local space into a volume from the attenuation curve and a stereo pan. Sounds
 * tied to a Transform are re-attenuated each LateUpdate, while sounds played at a fixed point are
 * set only once. Finished sources of both kinds go back to the idle pool, and the manager's play
 * methods do nothing until Toggle is set.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Pairs a clip with a per-clip volume multiplier that is applied on top of distance attenuation or
/// the music volume; the default of 1 leaves the volume unchanged.
/// </summary>
[System.Serializable]
public class AudioClipReference
{
	public AudioClip m_Clip = null;
	public float m_VolumeScale = 1.0f;
}

public partial class AudioManager : MonoBehaviour
{
	#region VirtualListener
	/// <summary>
	/// 虚听音源
	/// </summary>
	public class VirtualListener
	{
		/// <summary>
		/// Listener position; every emitter position is converted into this Transform's local space
		/// before volume and pan are worked out.
		/// </summary>
		public Transform  mTransform;

		// Audio Source
		// 正在播放的Sources
		public Dictionary<Transform, List<AudioSourceBehaviour>> mSourcesPlaying;
		// 计划播放的Sources
		public List<AudioSourceBehaviour> mSourcesScheduled;
		// 计划播放Sources空缺数组下标
		public List<int> mSourcesScheduledHoles;

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="pos">对应的位置Transform句柄</param>
		public VirtualListener(Transform pos)
		{
			mSourcesPlaying = new Dictionary<Transform, List<AudioSourceBehaviour>>();
			mSourcesScheduled = new List<AudioSourceBehaviour>();
			mSourcesScheduledHoles = new List<int>();

			// Construction and pooled reuse both go through Init, so a recycled listener keeps its
			// emptied collections and only gets a new Transform.
			Init(pos);
		}
		/// <summary>
		/// 初始化（池对象）
		/// </summary>
		public void Init(Transform pos)
		{
			mTransform = pos;
		}
		/// <summary>
		/// 释放（池对象）
		/// </summary>
		public void Release()
		{
			// Returns every playing and scheduled source to the manager's idle pool, skipping the
			// null slots left in the scheduled list.
			foreach (var playingList in mSourcesPlaying.Values)
			{
				foreach (var playingSource in playingList)
				{
					sInstance.RecycleAudioSource(playingSource);
				}
			}

			mSourcesPlaying.Clear();

			foreach (var scheduledSource in mSourcesScheduled)
			{
				if (scheduledSource != null)
				{
					sInstance.RecycleAudioSource(scheduledSource);
				}
			}

			mSourcesScheduled.Clear();
			// Holes are cleared together with the scheduled list, so no stale index can point past
			// its end.
			mSourcesScheduledHoles.Clear();
		}

		/// <summary>
		/// 播放具体音频
		/// </summary>
		/// <param name="pos">世界坐标</param>
		/// <param name="ac">音频</param>
		/// <param name="vs">音量</param>
		public AudioSourceBehaviour PlaySound(Transform pos, AudioClip ac, float vs)
		{
			// The source is registered under the emitting Transform; volume and pan are not set
			// here, and the next Update assigns them from that Transform's position.
			var source = AddKineticAudioClip(pos, ac, false, vs);
			source.m_Source.Play();
			return source;
		}

		public AudioSourceBehaviour PlaySound(Transform pos, AudioClip ac, float vs, float duration)
		{
			var source = AddKineticAudioClip(pos, ac, false, vs);
			// PlayScheduled reads its argument as a start time on the AudioSettings.dspTime clock.
			source.m_Source.PlayScheduled(duration);
			return source;
		}

		public AudioSourceBehaviour PlayLoopSound(Transform pos, AudioClip ac, float vs)
		{
			var source = AddKineticAudioClip(pos, ac ,true, vs);
			source.m_Source.Play();
			return source;
		}

		/// <summary>
		/// 播放具体音频
		/// </summary>
		public void PlaySound(AudioSourceBehaviour source, AudioClip ac, float vs)
		{
			// m_Source.isPlaying 在播放AudioClip后下一帧才为true，这样做能立刻更新volume
			AudioSource ms = source.m_Source;

			// Swaps the old volume scale for the new one while keeping the distance factor.
			// Example: volume 0.4 with old scale 0.5 means attenuation 0.8, so a new vs of 1 gives
			// 0.8.
			ms.volume = Mathf.Clamp01(ms.volume * vs / source.m_VolumeScale);
			source.m_VolumeScale = vs;

			// When the same one-shot clip is already loaded it is restarted only if it has
			// stopped; any other clip, or a looping one, is stopped and replaced from the start.
			if (ms.clip == ac && !ms.loop)
			{
				if (!ms.isPlaying)
				{
					ms.Play();
				}
			}
			else
			{
				if (ms.isPlaying)
				{
					ms.Stop();
				}
				ms.clip = ac;
				ms.loop = false;
				ms.pitch = 1f;
				ms.Play();
			}
		}

		public void PlaySound(AudioSourceBehaviour source,AudioClip ac, float vs, float duration)
		{
			AudioSource ms = source.m_Source;
			ms.volume = Mathf.Clamp01(ms.volume * vs / source.m_VolumeScale);
			source.m_VolumeScale = vs;
			
			// m_Source.isPlaying 在播放AudioClip后下一帧才为true，这样做能立刻更新volume
			if (ms.clip == ac && !ms.loop)
			{
				if (!ms.isPlaying)
				{
					ms.PlayScheduled(duration);
				}
			}
			else
			{
				if (ms.isPlaying)
				{
					ms.Stop();
				}
				ms.clip = ac;
				ms.loop = false;
				ms.pitch = 1f;
				ms.PlayScheduled(duration);
			}
		}

		public void PlayLoopSound(AudioSourceBehaviour source, AudioClip ac, float vs)
		{
			// m_Source.isPlaying 在播放AudioClip后下一帧才为true，这样做能立刻更新volume
			AudioSource ms = source.m_Source;
			
			ms.volume = Mathf.Clamp01(ms.volume * vs / source.m_VolumeScale);
			source.m_VolumeScale = vs;
			
			// Looping counterpart: an already looping copy of the same clip is left running, and
			// anything else is swapped for a looping copy.
			if (ms.clip == ac && ms.loop)
			{
				if (!ms.isPlaying)
				{
					ms.Play();
				}
			}
			else
			{
				if (ms.isPlaying)
				{
					ms.Stop();
				}
				ms.clip = ac;
				ms.loop = true;
				ms.pitch = 1f;
				ms.Play();
			}
		}

		/// <summary>
		/// 播放具体音频
		/// </summary>
		/// <param name="pos">世界坐标</param>
		/// <param name="ac">音频</param>
		/// <param name="vs">音量</param>
		public AudioSourceBehaviour PlaySound(Vector3 pos, AudioClip ac, float vs)
		{
			float volume, pan;
			// Attenuation and pan are computed once here; unlike Transform-bound sounds, they are
			// not refreshed as the listener moves.
			Vector3 position = mTransform.InverseTransformPoint(pos);
			// If the curve gives zero volume, no pooled source is taken and null is returned.
			if (GetAudioSourceState(ref position, out volume, out pan))
			{
				AudioSourceBehaviour source = AddScheduledAudioClip(ac, false, vs);
				AudioSource ms = source.m_Source;
				// Distance attenuation times the caller's scale, clamped to 0..1.
				ms.volume = Mathf.Clamp01(volume * vs);
				ms.pan = pan;
				ms.pitch = 1f;
				ms.Play();
				return source;
			}
			return null;
		}

		public AudioSourceBehaviour PlaySound(Vector3 pos, AudioClip ac, float vs, float duration)
		{
			float volume, pan;
			Vector3 position = mTransform.InverseTransformPoint(pos);
			if (GetAudioSourceState(ref position, out volume, out pan))
			{
				AudioSourceBehaviour source = AddScheduledAudioClip(ac, false, vs);
				AudioSource ms = source.m_Source;
				ms.volume = Mathf.Clamp01(volume * vs);
				ms.pan = pan;
				ms.pitch = 1f;
				ms.PlayScheduled(duration);
				return source;
			}
			return null;
		}

		/// <summary>
		/// 停止播放
		/// </summary>
		/// <param name="pos">世界坐标</param>
		/// <param name="ac">音频</param>
		public void StopSound(Transform pos, AudioClip ac)
		{
			List<AudioSourceBehaviour> list;
			// Stops and recycles every source on this Transform whose clip matches, so duplicates
			// of the same clip all end together.
			if (mSourcesPlaying.TryGetValue(pos,out list))
			{
				int num = list.Count;

				AudioSourceBehaviour source;
				AudioSource ms;
				// Walks backward because each match is removed from the list, so the entries not
				// yet visited keep their indices.
				for (int i = num - 1; i >= 0; i--)
				{
					source = list[i];
					ms = source.m_Source;

					if (ms.clip == ac)
					{
						if (ms.isPlaying)
						{
							ms.Stop();
						}
						sInstance.RecycleAudioSource(source,list,i);
					}
				}

				// Drops the Transform's key once its list is empty, so Update no longer computes a
				// position for it.
				if(list.Count == 0)
				{
					mSourcesPlaying.Remove(pos);
				}
			}
		}

		public void StopSound(Transform pos,AudioSource source)
		{
			List<AudioSourceBehaviour> list;
			if (mSourcesPlaying.TryGetValue(pos,out list))
			{
				int num = list.Count;

				AudioSourceBehaviour one;
				AudioSource ms;
				for (int i = num - 1; i >= 0; i--)
				{
					one = list[i];
					ms = one.m_Source;
					
					// Matches by AudioSource reference, so only the single source handed out
					// earlier is stopped.
					if (ms == source)
					{
						if (ms.isPlaying)
						{
							ms.Stop();
						}
						sInstance.RecycleAudioSource(one, list, i);
					}
				}
				
				if(list.Count == 0)
				{
					mSourcesPlaying.Remove(pos);
				}
			}
		}

		/// <summary>
		/// 设置声音静音（调试、游戏暂停）
		/// </summary>
		public void SetSoundMute(bool mute)
		{
			// Covers both Transform-bound and fixed-point sources; null holes in the scheduled
			// list are skipped.
			foreach (var playingList in mSourcesPlaying.Values)
			{
				foreach (var playingSource in playingList)
				{
					playingSource.m_Source.mute = mute;
				}
			}

			foreach (var scheduledSource in mSourcesScheduled)
			{
				if (scheduledSource != null)
				{
					scheduledSource.m_Source.mute = mute;
				}
			}
		}

		public void Update()
		{
			// The world-to-local matrix is read once per frame and shared by all emitters of this
			// listener.
			Matrix4x4 worldToLocal = mTransform.worldToLocalMatrix;
			
			// update sources volume and pan
			foreach (var keyValue in mSourcesPlaying)
			{
				int num = keyValue.Value.Count;
				List<AudioSourceBehaviour> list = keyValue.Value;
				
				Vector3 position = worldToLocal.MultiplyPoint3x4(keyValue.Key.position);
				float volume, pan;
				// The return value is ignored here, so an emitter out of range keeps its sources
				// playing at volume 0.
				GetAudioSourceState(ref position,out volume,out pan);

				AudioSourceBehaviour source;
				// Backward loop, because a finished source is removed from the list during the
				// walk.
				for (int j = num - 1; j >= 0; j--)
				{
					source = list[j];
					AudioSource ms = source.m_Source;
					
					if (ms.isPlaying)
					{
						// Volume is attenuation times the source's own scale. Example: attenuation
						// 0.5 and scale 0.8 give 0.4.
						ms.volume = Mathf.Clamp01(volume * source.m_VolumeScale);
						ms.pan = pan;
					}
					else
					{
						// Finished sources are recycled. An emptied list keeps its dictionary key;
						// only StopSound removes keys.
						sInstance.RecycleAudioSource(source, list, j);
					}
				}
			}
			
			// scheduled one
			int num2 = mSourcesScheduled.Count;
			// Finished entries are set to null instead of removed, so every index stays stable and
			// can be recorded as a hole.
			for (int i = 0; i != num2; i++)
			{
				AudioSourceBehaviour one = mSourcesScheduled[i];
				if (one != null && !one.m_Source.isPlaying)
				{
					mSourcesScheduled[i] = null;
					mSourcesScheduledHoles.Add(i);
					sInstance.RecycleAudioSource(one);
				}
			}
		}

		/// <summary>
		/// 计算瞬时音效应对的参数
		/// </summary>
		/// <param name="localPosition">相对听者的坐标</param>
		private bool GetAudioSourceState(ref Vector3 localPosition, out float volume, out float pan)
		{
			float len = localPosition.magnitude;

			volume = Mathf.Clamp01(sInstance.mAudioReference.m_AttenuateCurve.Evaluate(len));
			
			float atan = Mathf.Atan2(localPosition.x, localPosition.z);
			pan = 2 * atan / Mathf.PI;

			return volume != 0f;
		}

		/// <summary>
		/// 添加可被回收的一次性AudioClip
		/// </summary>
		private AudioSourceBehaviour AddScheduledAudioClip(AudioClip ac, bool loop, float vs)
		{
			AudioSourceBehaviour one = sInstance.GetIdleAudioSource();
			AudioSource ms = one.m_Source;

			ms.loop = loop;
			ms.clip = ac;
			ms.pitch = 1f;
			ms.mute = AudioManager.MuteSound;
			one.m_VolumeScale = vs;

			// Reuses the most recently freed slot before growing the list, keeping the scheduled
			// list from growing without bound.
			int num = mSourcesScheduledHoles.Count - 1;
			if(num >= 0)
			{
				int pos = mSourcesScheduledHoles[num];
				mSourcesScheduled[pos] = one;
				mSourcesScheduledHoles.RemoveAt(num);
			}
			else
			{
				mSourcesScheduled.Add(one);
			} 

			return one;
		}

		private AudioSourceBehaviour AddKineticAudioClip(Transform pos, AudioClip ac, bool loop, float vs)
		{
			AudioSourceBehaviour one = sInstance.GetIdleAudioSource();
			AudioSource ms = one.m_Source;
			
			ms.loop = loop;
			ms.clip = ac;
			ms.pitch = 1f;
			ms.mute = AudioManager.MuteSound;
			one.m_VolumeScale = vs;

			List<AudioSourceBehaviour> list;
			// The per-Transform list is created on first use.
			if(! mSourcesPlaying.TryGetValue(pos, out list))
			{
				list = new List<AudioSourceBehaviour> ();
				mSourcesPlaying.Add(pos, list);
			}

			list.Add(one);

			return one;
		}
	}
	#endregion
}

public partial class AudioManager : MonoBehaviour
{
	#region Static Property
	public static AudioManager	sInstance;
	private static GameObject	sGameObject;

	private static float		sMusicVolume;
	private static float		sSoundVolume;
	private static bool			sMuteMusic;
	private static bool 		sMuteSound;

	/// <summary>
	/// Runs on first use of the type. It only builds the object while the application is playing,
	/// and reuses an existing root object named __AudioManager if there is one.
	/// </summary>
	static AudioManager()
	{
		if (Application.isPlaying)
		{
			if(sGameObject == null) sGameObject = GameObject.Find("/__AudioManager");
			if(sGameObject == null)
			{
				sGameObject = new GameObject("__AudioManager");
				sGameObject.hideFlags = HideFlags.HideInHierarchy | HideFlags.HideInInspector;
				DontDestroyOnLoad(sGameObject);
			}
			
			// Init runs only when the component is newly added, so an AudioManager already on the
			// found object is used as it is.
			if(sInstance == null) sInstance = sGameObject.GetComponent<AudioManager>();
			if(sInstance == null)
			{
				sInstance = sGameObject.AddComponent<AudioManager>();
				sInstance.Init();
			}

			// Volumes start at full and mutes start off whenever the type is first used.
			sMusicVolume = 1f;
			sSoundVolume = 1f;
			sMuteMusic = false;
			sMuteSound = false;
		}
	}
	#endregion

	#region Life Cycle
	private void Init()
	{
		mTransform = transform;
		// The real AudioListener sits on the manager object; virtual listeners only compute volume
		// and pan for the sources that the manager owns.
		mRawListener = sGameObject.AddComponent<AudioListener>();
		mSourceBGM = sGameObject.AddComponent<AudioSource>();
		mSourceUI = sGameObject.AddComponent<AudioSource>();
		
		mVirtualListeners = new List<VirtualListener>();
		mVirtualListenersIdle = new List<VirtualListener>();
		mSourcesIdle = new List<AudioSourceBehaviour>();

		mSourceBGM.loop = true;
		mSourceBGM.playOnAwake = false;
		mSourceUI.loop = false;
		mSourceUI.playOnAwake = false;

		// A fresh, empty reference; its attenuation curve and clips must be filled before
		// positional or named sounds can work.
		mAudioReference = ScriptableObject.CreateInstance<AudioReference>();
		mToggle = false;
	}

	private AudioSourceBehaviour GetIdleAudioSource()
	{
		// Takes the last idle source, reactivates it and reapplies the current sound mute; if none
		// is idle, a new child object is built under the manager.
		int pos = mSourcesIdle.Count - 1;
		
		AudioSourceBehaviour one;
		if(pos >= 0)
		{
			one = mSourcesIdle[pos];
			one.m_PubGameObject.SetActive(true);
			one.m_Source.mute = MuteSound;
			mSourcesIdle.RemoveAt (pos);
		}
		else
		{
			GameObject go = new GameObject("__AudioSource");
			Transform trans = go.transform;
			trans.parent = mTransform;
			
			var source = go.AddComponent<AudioSource>();
			source.playOnAwake = false;
			
			one = go.AddComponent<AudioSourceBehaviour>();
			one.m_Source = source;
			one.m_VolumeScale = 1f;
			one.m_PubGameObject = go;
		}
		
		return one;
	}

	private VirtualListener GetIdleVirtualListener(Transform pos)
	{
		int num = mVirtualListenersIdle.Count - 1;
		VirtualListener vl;
		if(num >= 0)
		{
			vl = mVirtualListenersIdle[num];
			vl.Init(pos);
			mVirtualListenersIdle.RemoveAt(num);
		}
		else
		{
			vl = new VirtualListener(pos);
		}
		
		return vl;
	}

	/// <summary>
	/// A null source is ignored, so callers can pass empty scheduled slots.
	/// </summary>
	private void RecycleAudioSource(AudioSourceBehaviour a)
	{
		if(a == null)
		{
			return ;
		}

		AudioSource ms = a.m_Source;

		if(ms.isPlaying)
		{
			ms.Stop();
		}

		// The clip is cleared and the object deactivated before pooling; GetIdleAudioSource
		// reactivates it.
		ms.clip = null;

		a.m_PubGameObject.SetActive(false);

		mSourcesIdle.Add(a);
	}

	/// <summary>
	/// The caller must pass the index of that source in the list, because the entry at that index
	/// is removed.
	/// </summary>
	private void RecycleAudioSource(AudioSourceBehaviour a, List<AudioSourceBehaviour> list, int pos)
	{
		RecycleAudioSource(a);
		list.RemoveAt(pos);
	}
	#endregion
}

public partial class AudioManager : MonoBehaviour
{
	#region Instance Property
	private Transform mTransform;

	private AudioListener mRawListener;

	private AudioSource mSourceBGM;
	private AudioSource mSourceUI;

	// AudioSources Management
	private List<VirtualListener> mVirtualListeners;
	private List<VirtualListener> mVirtualListenersIdle;
	
	// AudioSource Pool
	private List<AudioSourceBehaviour> mSourcesIdle;
	
	[System.NonSerialized]
	public AudioReference mAudioReference;

	/// <summary>
	/// Starts false in Init, so positional sound requests are ignored until Toggle is set.
	/// </summary>
	private bool mToggle;
	public bool Toggle{
		get
		{
			return mToggle;
		}
		set
		{
			mToggle = value;
		}
	}

	/// <summary>
	/// Reads and writes the same UI source volume that SoundVolume sets.
	/// </summary>
	public float UISoundVolume{
		get
		{
			return mSourceUI.volume;
		}
		set
		{
			mSourceUI.volume = Mathf.Clamp01(value);
		}
	}

	/// <summary>
	/// Property : 音乐音量
	/// </summary>
	public static float MusicVolume
	{
		get
		{
			return sMusicVolume;
		}
		set
		{
			// The clamped value is kept even without an instance; later PlayBGM calls that take a
			// volume overwrite the source volume without changing it.
			sMusicVolume = Mathf.Clamp01(value);
			if (sInstance != null)
				sInstance.mSourceBGM.volume = sMusicVolume;
		}
	}

	public static float SoundVolume
	{
		get
		{
			return sSoundVolume;
		}
		set
		{
			sSoundVolume = Mathf.Clamp01(value);
			if (sInstance != null)
				sInstance.mSourceUI.volume = sSoundVolume;
		}
	}

	public static bool MuteMusic
	{
		get
		{
			return sMuteMusic;
		}
		set
		{
			sMuteMusic = value;
			if (sInstance != null)
				sInstance.mSourceBGM.mute = sMuteMusic;
		}
	}

	/// <summary>
	/// Property : 音效静音
	/// </summary>
	public static bool MuteSound
	{
		get
		{
			return sMuteSound;
		}
		set
		{
			sMuteSound = value;
			if (sInstance != null)
			{
				sInstance.mSourceUI.mute = sMuteSound;

				// While the game is paused, listener sources keep their pause mute; only the UI
				// source follows the new value right away.
				if(!KartGameManager.sGamePause)
				{
					foreach (var virtualListener in sInstance.mVirtualListeners)
					{
						virtualListener.SetSoundMute(sMuteSound);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Property : 音效暂停（进入后台需要停音效）
	/// </summary>
	public static bool PauseSound
	{
		// Pausing mutes every listener's sounds, and resuming restores whatever MuteSound holds
		// rather than simply unmuting.
		set
		{
			if (sInstance != null)
			{
				if(value)
				{
					foreach (var virtualListener in sInstance.mVirtualListeners)
					{
						virtualListener.SetSoundMute(true);
					}
				}
				else
				{
					foreach (var virtualListener in sInstance.mVirtualListeners)
					{
						virtualListener.SetSoundMute(sMuteSound);
					}
				}
			}
		}
	}
	#endregion

	#region Instant Method
	public VirtualListener AddListener(Transform pos)
	{
		// One listener per Transform: adding the same Transform again returns the existing
		// listener.
		for(int i = 0, imax = mVirtualListeners.Count; i != imax; i++)
		{
			if(mVirtualListeners[i].mTransform == pos)
			{
				return mVirtualListeners[i];
			}
		}
		
		var vl = GetIdleVirtualListener(pos);
		mVirtualListeners.Add(vl);
		
		return vl;
	}

	public void RemoveListener(Transform pos)
	{
		// Only the first listener on that Transform is released and pooled; its sources go back to
		// the idle pool.
		for(int i = 0, imax = mVirtualListeners.Count; i != imax; i++)
		{
			VirtualListener vl = mVirtualListeners[i];
			if(vl.mTransform == pos)
			{
				vl.Release();
				mVirtualListenersIdle.Add(vl);
				mVirtualListeners.RemoveAt(i);
				return ;
			}
		}
	}

	public void PlayBGM(AudioClip ac)
	{
		// The same clip only resumes if it has stopped and is not restarted; a different clip
		// replaces the current one and plays from the start.
		if(mSourceBGM.clip == ac)
		{
			if(! mSourceBGM.isPlaying)
			{
				mSourceBGM.Play();
			}
		}
		else
		{
			if(mSourceBGM.isPlaying)
			{
				mSourceBGM.Stop ();
			}
			
			mSourceBGM.clip = ac;
			mSourceBGM.Play ();
		}
	}

	public void PlayBGM(AudioClip ac, float volume)
	{
		mSourceBGM.volume = Mathf.Clamp01(volume);
		PlayBGM(ac);
	}

	public void PlayBGM(AudioClipReference acr, float volume)
	{
		// Music volume is the caller's volume times the clip's scale. Example: 0.8 × 0.5 gives
		// 0.4.
		mSourceBGM.volume = Mathf.Clamp01(volume * acr.m_VolumeScale);
		PlayBGM(acr.m_Clip);
	}

	public void PlayUISound(AudioClip ac)
	{
		// PlayOneShot lets clips overlap on the single UI source; null clips and a muted UI source
		// are skipped.
		if (ac != null && mSourceUI.mute == false)
			mSourceUI.PlayOneShot(ac);
	}

	public void PlayUISound(AudioClipReference acr)
	{
		if (acr != null && acr.m_Clip != null && mSourceUI.mute == false)
			mSourceUI.PlayOneShot(acr.m_Clip);
	}

	public void PlaySound(Transform pos, AudioClipReference ac)
	{
		// Every listener gets its own copy of the sound, so with two listeners two pooled sources
		// play it.
		if(! mToggle || ac == null)
			return ;
		
		foreach (var virtualListener in mVirtualListeners)
		{
			virtualListener.PlaySound(pos, ac.m_Clip, ac.m_VolumeScale);
		}
	}

	public void PlaySound(Transform pos, AudioClipReference ac, float duration)
	{
		if (!mToggle || ac == null)
			return;

		// A negative duration selects a looping sound; otherwise the value goes to PlayScheduled.
		if (duration < 0f)
		{
			foreach (var virtualListener in mVirtualListeners)
			{
				virtualListener.PlayLoopSound(pos, ac.m_Clip, ac.m_VolumeScale);
			} 
		}
		else
		{
			foreach (var virtualListener in mVirtualListeners)
			{
				virtualListener.PlaySound(pos, ac.m_Clip, ac.m_VolumeScale, duration);
			}
		}
	}

	public AudioSourceBehaviour[] PlayLoopSoundForRef(Transform pos, AudioClipReference ac)
	{
		if(! mToggle || ac == null)
			return null;
		
		int num = mVirtualListeners.Count;
		// One handle per listener, in the same order as mVirtualListeners; the handles can later
		// be passed to StopSound.
		AudioSourceBehaviour[] refs = new AudioSourceBehaviour[num];
		
		for(int i = 0; i != num; i++)
		{
			refs[i] = mVirtualListeners[i].PlayLoopSound(pos, ac.m_Clip, ac.m_VolumeScale);
		}
		
		return refs;
	}

	public void PlaySound(Vector3 pos, AudioClipReference ac)
	{
		if(! mToggle || ac == null)
			return ;
		
		foreach (var virtualListener in mVirtualListeners)
		{
			virtualListener.PlaySound(pos, ac.m_Clip, ac.m_VolumeScale);
		}
	}

	public void PlaySound(Vector3 pos, AudioClipReference ac, float duration)
	{
		if(! mToggle || ac == null)
			return ;
		
		foreach (var virtualListener in mVirtualListeners)
		{
			virtualListener.PlaySound(pos, ac.m_Clip, ac.m_VolumeScale, duration);
		}
	}

	public void PlaySound(Vector3 pos, AudioClip ac, float volumeScale)
	{
		if (!mToggle || ac == null)
			return;

		foreach (var virtualListener in mVirtualListeners)
		{
			virtualListener.PlaySound(pos, ac, volumeScale);
		} 
	}

	/// <summary>
	/// Stopping is not gated by Toggle and reaches every listener.
	/// </summary>
	public void StopSound(Transform pos, AudioClip ac)
	{
		foreach(var virtualListener in mVirtualListeners)
		{
			virtualListener.StopSound(pos, ac);
		}
	}

	public void StopSound(Transform pos,AudioSource source)
	{
		foreach(var virtualListener in mVirtualListeners)
		{
			virtualListener.StopSound(pos,source);
		}
	}

	public void StopSound(Transform pos, AudioClipReference acr)
	{
		if(acr == null)
			return;

		StopSound(pos, acr.m_Clip);
	}
	#endregion

	#region Message
	private void LateUpdate()
	{
		// While a game manager exists and the game is paused, listener updates are skipped, so no
		// source is re-attenuated or recycled.
		if(KartGameManager.sInstance != null && KartGameManager.sGamePause)
			return ;
		
		foreach (var virtualListener in mVirtualListeners)
		{
			virtualListener.Update();
		}
	}
	#endregion
}
