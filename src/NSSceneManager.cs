/*
 * Loads scenes chosen by enum value. A scene that can already be streamed is loaded directly.
 * Otherwise the loading scene is loaded, and the real target is stored in UILoading.nextScene for
 * it to pick up. Background music registered through setLoadBackground plays only when the loading
 * scene is the one being loaded.
 */
using UnityEngine;

public class NSSceneManager
{
	public enum LEVEL_NAMES {
		UILibrary,
		UISplash,
		UIMainMenu,
		UIAchievement,
		UISelectedCar,
		UISelectedCup,
		UILoading,
		World1,
		World2,
		UIClearance
	}  
	
	static private AudioClip	musicBackground	= null;
	public static void setLoadBackground(AudioClip ac){
		musicBackground	= ac;
	}
	
	/// <summary>
	/// Filled the first time the fallback is taken. Until then it is null, so the music check in
	/// goScene cannot match a direct load.
	/// </summary>
	static string loadSceneName = null;
	public static void goScene(LEVEL_NAMES level){
		string toScene	= GetSceneName(level);
		string loadLevel = null;
		if (Application.CanStreamedLevelBeLoaded(toScene)){
			loadLevel = toScene;
		}
		else {
			if (loadSceneName == null){
				loadSceneName = GetSceneName(LEVEL_NAMES.UILoading);
			}
			UILoading.nextScene = level;
			loadLevel = loadSceneName;
		}
		// Music starts only on the loading-scene path, because loadLevel equals loadSceneName only
		// when the fallback branch set it.
		if (null != musicBackground && loadLevel == loadSceneName){
			AudioManager.sInstance.PlayBGM(musicBackground);
		}
		Application.LoadLevel(loadLevel);
	}
	
	public static string GetSceneName(LEVEL_NAMES level)
	{
		// Values with no case, such as UILibrary, fall back to the main menu scene name.
		string ret = "UIMainMenu";
		switch (level) {
			case LEVEL_NAMES.UISplash:
				ret	= "UISplash";
				break;
			
			case LEVEL_NAMES.UIMainMenu:
				ret	= "UIMainMenu";
				break;
			
			case LEVEL_NAMES.UIAchievement:
				ret	= "UIAchievement";
				break;
			
			case LEVEL_NAMES.UISelectedCar:
				ret	= "UISelectedCar";
				break;
			
			case LEVEL_NAMES.UISelectedCup:
				ret	= "UISelectedCup";
				break;
			
			case LEVEL_NAMES.UILoading:
				ret	= "UILoading";
				break;
			
			case LEVEL_NAMES.World1:
				ret	= "World1";
				break;
			
			case LEVEL_NAMES.World2:
				ret	= "World2";
				break;
			
			case LEVEL_NAMES.UIClearance:
				ret	= "UIClearance";
				break;
				
			default:
				break;
		}
		return ret;
	}
}
