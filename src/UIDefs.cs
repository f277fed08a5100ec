/*
 * Collects shared UI names and constants, including the Resources asset names that AssetsHelper
 * loads. A lazily created instance connects settings switches to the audio mute flags and to
 * Unity's quality level, while formatTime is static and needs no instance. Creating the instance
 * reads the current quality level once; configQuality shows that cached value, and
 * onQualityChanged keeps the cache and QualitySettings in step.
 */
using System.Text;

using UnityEngine;

public class UIDefs 
{
    public const string Resources_path = "Assets/Resources/";

    public const string Missions_file = "Missions";
    public const string GameModes_file = "GameModes";
    public const string ItemAttributes_file = "ItemAttr";

    public const string KartConfig_file = "KartConfig";
    public const string KartComponents_file = "KartComponents";

    public const string AchieveConfig_file = "AchieveConfig";

    public const string Popups_file = "PopupAssets";

    public const string AudioManagaer_file = "AudioManager";

    public const string Suffix_Asset = ".asset";

    public const string Sv_unlockLevel = "unlockLevel";

    public static readonly string[] SPR_RANK_NAMES = { "rank_1", "rank_2", "rank_3", "rank_4", "rank_5", "rank_6", "rank_7", "rank_8" };
    public static readonly string[] LV_NAME_IDS = { "TIT_MAP1", "TIT_MAP2", "TIT_MAP3", "TIT_MAP4", "TIT_MAP5", "TIT_MAP6" };
    //Kart face ...
    public const string SPR_LAPS = "ModeIconLaps";
    public const string SPR_TIME = "ModeIconTime";
    public const string SPR_BOSS = "ModeIconBoss";
    public const string SPR_GOLD = "ModeIconGold";
    public const string SPR_SURVIVAL = "ModeIconSurvival";
    public static readonly string[] SPR_KART_FACES = { "UIIconPlayer", "UIIconNPC" };
    public static readonly string[] SPR_TRAFFIC_NAMES = { "black", "red", "green" };
    public static readonly string[] SPR_NUM_NAMES = { "number_3", "number_2", "number_1" };

    /// <summary>
    /// Tracks per world, used to flatten a world and track into one index as world * 3 + track, so
    /// world 1 track 2 gives 5.
    /// </summary>
    public const int TRACKS_IN_WORLD = 3;
    public enum Kt_Face
    {
        Player,
        Npc,
    }

    public enum UI_EVENT
    {
        None,
        Challenge,
        Receive,
    }

    public enum UI_Type
    {
        None,
        DailyAttendance,
    }

    private UIDefs() { }

    private static UIDefs _instance = null;
    public static UIDefs Instance
    {
        get
        {
            if(_instance == null)
            {
                _instance = new UIDefs();
                _instance.loadQualityLevel();
            }
            return _instance;
        }
    }

    public static string formatTime(float time)
    {
        int min = 0;
        int sec = 0;

        StringBuilder tSb = new StringBuilder();

        // Negative times show as 00:00, and fractions are truncated, not rounded.
        if (time < 0)
        {
            time = 0;
        }
        int times = (int)time;

        // For example, 125.7 becomes 125 seconds, giving 02:05. Minutes never wrap into hours, so
        // 6000 seconds gives 100:00.
        min = times / 60;
        sec = times % 60;

        tSb.Append((min > 9) ? ("" + min) : ("0" + min));
        tSb.Append(":");
        tSb.Append((sec > 9) ? ("" + sec) : ("0" + sec));

        return tSb.ToString();
    }

    public void configMusicAndSfx(UISwitchEx swMusic, UISwitchEx swSfx)
    {
        // Each switch starts Off when its channel is muted and On otherwise; its handler is
        // assigned only after setSelected.
        if(AudioManager.MuteMusic)
        {
            swMusic.setSelected((int)UISwitchEx.Switch_State.Off);
        }
        else
        {
            swMusic.setSelected((int)UISwitchEx.Switch_State.On);
        }
        swMusic.onStateChanged = onMusicChanged;

        if (AudioManager.MuteSound)
        {
            swSfx.setSelected((int)UISwitchEx.Switch_State.Off);
        }
        else
        {
            swSfx.setSelected((int)UISwitchEx.Switch_State.On);
        }
        swSfx.onStateChanged = onSfxChanged;
    }

    private void onMusicChanged(UISwitchEx uiSw)
    {
        // Any selected index above zero mutes, and index 0 unmutes. For the two methods to agree,
        // the Off state set in configMusicAndSfx must map to a nonzero index.
        if(uiSw.SelectedIndex > 0)
        {
            AudioManager.MuteMusic = true;
        }
        else
        {
            AudioManager.MuteMusic = false;
        }
    }

    private void onSfxChanged(UISwitchEx uiSw)
    {
        if (uiSw.SelectedIndex > 0)
        {
            AudioManager.MuteSound = true;
        }
        else
        {
            AudioManager.MuteSound = false;
        }
    }

    private int mQualityLevel = 1;

    private void loadQualityLevel()
    {
        mQualityLevel = QualitySettings.GetQualityLevel();
    }

    public void configQuality(UISwitchEx uiSw)
    {
        // The switch index is used directly as the Unity quality level, so the switch entries must
        // follow the order of the project's quality levels.
        uiSw.setSelected(mQualityLevel);
        uiSw.onStateChanged = onQualityChanged;
    }

    private void onQualityChanged(UISwitchEx uiSw)
    {
        mQualityLevel = uiSw.SelectedIndex;
        QualitySettings.SetQualityLevel(mQualityLevel);
    }
}
