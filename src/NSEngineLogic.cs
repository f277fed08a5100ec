/*
 * Keeps its GameObject across scene loads and opens the UISplash scene.
 */
using UnityEngine;

public class NSEngineLogic : MonoBehaviour
{
    void Awake()
    {
        GameObject.DontDestroyOnLoad(this.gameObject);
    }

    void Start()
    {
		NSSceneManager.goScene(NSSceneManager.LEVEL_NAMES.UISplash);
    }
}
