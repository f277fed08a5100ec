/*
 * Runs the main menu scene. Awake resets the selected track to 0. Start applies the quality and
 * audio switch settings, plays the background music, passes it to
 * NSSceneManager.setLoadBackground, checks the BombIt achievement and spawns one AI kart at each
 * start point. Public button callbacks change scenes or open the attendance calendar.
 */
using System.Collections.Generic;
using UnityEngine;

public class NSMainmenuLogic : MonoBehaviour
{
    #region Const members

    /// <summary>
    /// Highest index onQualityChanged can produce.
    /// </summary>
    private const int Max_Quality_Level = 5;

    #endregion


    #region Editor Members

    public UIDailyAttendance uiAttend;

    public Transform[] kartStarts;

    
    public CameraController kartCamera;

    public UISwitchEx swQuality;

    public UISwitchEx swMusic;

    public UISwitchEx swSfx;

    public AudioClip musicBackground;

    #endregion

    #region MonoBehaviour interface
    void Awake()
    {
        KartGameManager.sTrackId = 0;
    }

    void Start()
    {
        UIDefs.Instance.configQuality(swQuality);

        UIDefs.Instance.configMusicAndSfx(swMusic, swSfx);

        AudioManager.sInstance.PlayBGM(musicBackground);
		NSSceneManager.setLoadBackground(musicBackground);

        AchievementManager.Instance.hasAchieve(AchievementManager.Achieve_Modes.BombIt);

        initKarts();
    }
    #endregion


    #region public callbacks

    public void buttonClick()
    {
		NSSceneManager.goScene(NSSceneManager.LEVEL_NAMES.UISelectedCup);
    }

    public void menuClick()
    {
		NSSceneManager.goScene(NSSceneManager.LEVEL_NAMES.UISplash);
    }

    public void attendClick()
    {
        uiAttend.showCalendar();
    }

    public void achievementClick()
    {
        NSSceneManager.goScene(NSSceneManager.LEVEL_NAMES.UIAchievement);
    }
    #endregion

    #region Private methods


    /// <summary>
    /// Maps a 0 to 1 switch value to a quality index by truncation: 0.5 gives 2 and 1.0 gives 5.
    /// The true argument also applies expensive changes such as anti-aliasing.
    /// </summary>
    void onQualityChanged(float val)
    {
        int idx = (int)(val * Max_Quality_Level);

        QualitySettings.SetQualityLevel(idx, true);
    }

    void initKarts()
    {
        int i = 0;

        // Indices of every role, passed to createAI for each kart.
        List<int> lstIdx = new List<int>();

        for (i = 0; i < AssetsHelper.Instance.KtComponents.referRoles.Length; i++)
        {
            lstIdx.Add(i);
        }

        // attrs[i] is read once per start point, so this array needs at least as many entries as
        // kartStarts.
        AIAttributes[] attrs = AssetsHelper.Instance.ModeDefs.easyAIAttributes;

        for (i = 0; i < kartStarts.Length; i++)
        {
            GameObject goKart = KartGameManager.createAI("AIKart_" + i, lstIdx);

            KartAttributesInitializer.DoAI(goKart, attrs[i]);

            NSAICar aiCar = goKart.GetComponent<NSAICar>();

            aiCar.name = "AIKart_" + i;

            goKart.SetActive(true);

            goKart.transform.position = kartStarts[i].transform.position;
            goKart.transform.rotation = kartStarts[i].transform.rotation;

            // The menu camera follows the second spawned kart.
            if (i == 1)
            {
                kartCamera.follower = new CameraFollowMainMenuRun();

                kartCamera.target = goKart.GetComponent<KartControl>();
            }
        }
    }

    #endregion
}
