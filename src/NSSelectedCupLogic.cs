/*
 * Runs the track-selection screen. A coverflow picks a level index that combines world and track,
 * and Go is only allowed when that index is within the player's unlock level. Checkboxes set the
 * game mode and difficulty in KartGameManager. Go saves the world and track and opens car
 * selection.
 */
using UnityEngine;

public class NSSelectedCupLogic : MonoBehaviour {
	private const string Cheat_Code = "1234";
	
    public UIButton btnGo;
    public UIButton btnBack;

    public UICheckboxEx[] gameModes;
    public UICheckboxEx[] gameDifficulty;

    public NSCoverflowControl coverflowControl;
    public UIPageSelector pageControl;

    // BGM.
    public AudioClip musicBackground;

    private int codeIdx = 0;
    private bool hasCheat = false;
    private int mUnlockLevel = 0;
    private int selectedLevel;

    private string mCodes = string.Empty;

    /// <summary>
    /// Loads the unlock level in Awake, so the coverflow has it before Start calls setLevel.
    /// </summary>
    private void Awake() {
        loadUnlockLevel();
    }
    // Use this for initialization
    void Start() {
        KartGameManager.sMode = KartGameManager.Mode_P1;

        // If the level is not exit.
        selectedLevel = KartGameManager.sWorld * UIDefs.TRACKS_IN_WORLD + KartGameManager.sTrackId;
        if (selectedLevel < 0) {
            selectedLevel = 0;
            KartGameManager.sWorld = 0;
            KartGameManager.sTrackId = 0;
        }

        coverflowControl.setLevel(selectedLevel);
        pageControl.setPage(selectedLevel);

        foreach (UICheckboxEx msg in gameModes) {
            msg.onStateChanged = onStateChanged;
        }

        foreach (UICheckboxEx msg in gameDifficulty) {
            msg.onStateChanged = onStateChanged;
        }

        coverflowControl.endReceiver = OnFinished;
        coverflowControl.startReceiver = OnStartMoving;
        // Play BGM.
        AudioManager.sInstance.PlayBGM(musicBackground);
    }

    /// <summary>
    /// Splits the index back into world and track with division and remainder, so 6 gives world 1
    /// track 2 in the 4-track example. It also clears the schedule and the challenge flag before
    /// opening car selection.
    /// </summary>
    public void buttonClick(GameObject go) {
        // Back button.
        if (go == btnBack.gameObject) {
            NSSceneManager.goScene(NSSceneManager.LEVEL_NAMES.UIMainMenu);
            return;
        }

        if (selectedLevel > mUnlockLevel) {
            Debug.Log("The scene is locked!");
        } else {
            KartGameManager.sWorld = selectedLevel / UIDefs.TRACKS_IN_WORLD;
            KartGameManager.sTrackId = selectedLevel % UIDefs.TRACKS_IN_WORLD;
            KartGameManager.sSchedule = 0;
            NSSelectedCarLogic.sIsChallenge = false;
            NSSceneManager.goScene(NSSceneManager.LEVEL_NAMES.UISelectedCar);
        }
    }

    private void OnFinished(int item) {
    }

    /// <summary>
    /// Called when the coverflow starts moving to an item, so the selection, the Go button and the
    /// page follow it before it settles.
    /// </summary>
    private void OnStartMoving(int item) {
        selectedLevel = item;
        if (selectedLevel > mUnlockLevel) {
            btnGo.isEnabled = false;
        } else {
            btnGo.isEnabled = true;
        }

        pageControl.setPage(item);
    }

    private void loadUnlockLevel() {
        mUnlockLevel = 0;
        mUnlockLevel = PlayerArchives.Instance.getUnlockLevel();
        coverflowControl.unlockLevel = mUnlockLevel;
    }

    /// <summary>
    /// Checkbox changed.
    /// </summary>
    /// <param name="msg"></param>
    private void onStateChanged(UICheckboxEx msg) {
        // A checked box's position in gameModes becomes sMode, or its position in gameDifficulty
        // becomes sTrackDifficulty. Unchecking does nothing.
        if (!msg.IsChecked) {
            return;
        }
		int idx = -1;

        idx = System.Array.IndexOf(gameModes, msg);
        if (idx != -1) {
            KartGameManager.sMode = idx;
            return;
        }

        idx = System.Array.IndexOf(gameDifficulty, msg);
        if (idx != -1) {
            KartGameManager.sTrackDifficulty = idx;
            return;
        }
    }

	void updateCheat () {
		if(Input.anyKey){
			mCodes += Input.inputString;
			Debug.Log(mCodes);
		}
	}
}
