/*
 * Plays its background music at start and returns to the main menu on click.
 */
using UnityEngine;

public class UIClearance : MonoBehaviour
{
	public AudioClip musicBackground;

	// Use this for initialization
	void Start ()
	{
		AudioManager.sInstance.PlayBGM(musicBackground);
	}

	void OnClick()
	{
		NSSceneManager.goScene(NSSceneManager.LEVEL_NAMES.UIMainMenu);
	}
}
