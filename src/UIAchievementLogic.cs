/*
 * Runs the achievement screen. Start gives each box its mode, the click handler and the shared
 * tooltip, and the first Update selects box 0. Selecting a box shows its gold reward and enables
 * Receive only for an earned, unclaimed achievement. Receiving adds the gold to the player's coins
 * and marks the reward as claimed.
 */
using UnityEngine;

public class UIAchievementLogic : MonoBehaviour {
    public UIAchieveToolTip uiToolTip;

    public UIAchieveBox[] allAchieveBoxes;

    public UILabel txtRewards;
    public UIButton btnReceive;

    // BGM.
    public AudioClip musicBackground;

    private UIAchieveBox mLastClicked;
    /// <summary>
    /// OnSelectionChange casts a name's position in this array to Achieve_Modes, so the order, not
    /// the text, decides the mode.
    /// </summary>
    private static string[] options = new string[]{
        "ultimateAllGears",
        "finishAllHard",
        "finishAllNormal",
		"allParts",
		"finishAllBosses",
		"useAllRoles",
		"arcadeMode",
		"timeMode",
		"goldMode",
		"goodCatcher",
		"bossMode",
		"survivalMode",
		"battleOutrunner",
		"flyingOutrunner",
		"survivle",
		"magicCarpetDriver",
		"flowerJumper",
		"BombIt"
    };

    private bool mInit;
	// Use this for initialization
	void Start () {
		int idx = 0;
		for (idx = 0; idx < allAchieveBoxes.Length; idx++){
			allAchieveBoxes[idx].evtReceiver = achieveClick;
			allAchieveBoxes[idx].uiToolTip = uiToolTip;
		}

        btnReceive.isEnabled = false;
        configAchievements();
        AudioManager.sInstance.PlayBGM(musicBackground);
        mInit = false;
    }

    /// <summary>
    /// Runs once, on the first frame after every box is set up. It selects box 0 and then stops the
    /// spin that setClick had switched on.
    /// </summary>
    void Update() {
        if (mInit) {
            return;
        }
        mInit = true;
        achieveClick(allAchieveBoxes[0]);
        allAchieveBoxes[0].StopAnim();
    }

    private void backClick() {
        NSSceneManager.goScene(NSSceneManager.LEVEL_NAMES.UIMainMenu);
    }

    /// <summary>
    /// Set the all acheivements
    /// </summary>
    private void configAchievements() {
        int idx = 0;
        AchievementManager.Achieve_Modes mode = AchievementManager.Achieve_Modes.allParts;
        for (idx = 0; idx < allAchieveBoxes.Length; idx++) {
            mode = (AchievementManager.Achieve_Modes)idx;
            allAchieveBoxes[idx].setAchieveMode(mode);
        }
    }

    /// <summary>
    /// Marks the chosen achievement as earned and recolours every box. Names not found in options
    /// are ignored.
    /// </summary>
    private void OnSelectionChange(string val) {
        int idx = System.Array.IndexOf(options, val);
        AchievementManager.Achieve_Modes mode = AchievementManager.Achieve_Modes.allParts;
        if (idx == -1) {
            return;
        }
        mode = (AchievementManager.Achieve_Modes)idx;
        AchievementManager.Instance.setAchieve(mode);
        configAchievements();        
    }

    /// <summary>
    /// Uses the last clicked box, which the first Update sets.
    /// </summary>
    private void receiveClick() {
        Debug.Log("Add Gold = " + mLastClicked.AchRef.rewardGold);
        PlayerArchives.Instance.Coins += mLastClicked.AchRef.rewardGold;
        AchievementManager.Instance.receiveRewards(mLastClicked.AchRef.mode);
        btnReceive.isEnabled = false;
    }

    /// <summary>
    /// Receive stays disabled when the achievement is not earned or when hasRewards reports its
    /// reward as claimed.
    /// </summary>
    private void achieveClick(UIAchieveBox box) {
        AchievementManager ach = AchievementManager.Instance;
        if (null != mLastClicked) {
            mLastClicked.setClick(false);
        }
        mLastClicked = box;
        mLastClicked.setClick(true);

        txtRewards.text = string.Empty + mLastClicked.AchRef.rewardGold;
        if (ach.hasAchieve(mLastClicked.AchRef.mode) <= 0 ||
            ach.hasRewards(mLastClicked.AchRef.mode) > 0) {
            btnReceive.isEnabled = false;
        } else {
            btnReceive.isEnabled = true;
        }
    }
}
