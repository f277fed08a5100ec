/*
 * Handles level-select buttons. The index of the clicked button in levelButtons becomes the track
 * id, or 0 if no button matches or the array is null. sWorld 0 loads World1 and any other world
 * loads World2.
 */
using UnityEngine;

public class NSSelectedLevelLogic : MonoBehaviour {
	public UIButton[] levelButtons;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void buttonClick(GameObject gb){
		int idx = 0;
		
		if (levelButtons == null){
			KartGameManager.sTrackId = 0;
		} else {
			KartGameManager.sTrackId = 0;
			for (idx = 0; idx < levelButtons.Length; idx++){
				if (gb == levelButtons[idx].gameObject){
					KartGameManager.sTrackId = idx;
					break;
				}
			}
		}
		
		if(KartGameManager.sWorld == 0){
			NSSceneManager.goScene(NSSceneManager.LEVEL_NAMES.World1);
		}else{
			NSSceneManager.goScene(NSSceneManager.LEVEL_NAMES.World2);
		}
		
	}
}
