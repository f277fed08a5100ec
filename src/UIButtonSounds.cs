/*
 * Plays hover-in, hover-out and click clips through the audio manager's UI source while the
 * component is enabled; null clips are skipped by PlayUISound.
 */
using UnityEngine;

public class UIButtonSounds : MonoBehaviour {

	public AudioClip audioClipOver;
	public AudioClip audioClipOut;
	public AudioClip audioClipClick;

	public float volume = 1f;
	public float pitch = 1f;
	
	void OnHover (bool isOver)
	{
		AudioClip clip = null;
		if (enabled)
		{
			clip = audioClipOver;
			if (!isOver)
				clip = audioClipOut;
			AudioManager.sInstance.PlayUISound(clip);
		}
	}
	
	void OnClick ()
	{
		AudioClip clip = null;
		if (enabled)
		{
			clip = audioClipClick;
			AudioManager.sInstance.PlayUISound(clip);
		}
	}
}
