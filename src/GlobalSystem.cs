/*
 * Keeps a persistent singleton that carries the daily challenge's elapsed seconds across sessions.
 * On quit it stores today's date as eight digits followed by the seconds since
 * UIDailyMission.sLastStartTime. On wake it reads that value back only when the stored date prefix
 * matches today.
 */
using UnityEngine;

using System;
using System.Text;


public class GlobalSystem : MonoBehaviour {

    private const string KeyDaily = "DailyChallenge";

    public static GlobalSystem sInstance = null;
    public int sElapseTime;

	// Use this for initialization
    //唤醒
	void Awake () {
        sInstance = this;

        //初始化每日挑战时间
        sElapseTime = getElapseChallengeTime();
        // Moving the start time earlier by the stored seconds makes the previous session's time
        // keep counting toward the challenge.
        UIDailyMission.sLastStartTime -= sElapseTime;
        
        //不随场景而销毁
        DontDestroyOnLoad(gameObject);
	}

	void Start () {
	}
	
    void Update() {
    }

    void OnApplicationQuit() {
        saveChallengeTime();
    }

    private void saveChallengeTime()
    {
        DateTime dt = DateTime.Now;
        int seconds = 0;
        string strSeconds = null, strDate = null;

        strDate = dt.Year.ToString("d4") + dt.Month.ToString("d2") + dt.Day.ToString("d2");
        // The int cast truncates fractional seconds toward zero.
        seconds = (int)(Time.realtimeSinceStartup - UIDailyMission.sLastStartTime);
        strSeconds = seconds.ToString();

        PlayerPrefs.SetString(KeyDaily, strDate + strSeconds);
    }

    private int getElapseChallengeTime()
    {
        DateTime dt = DateTime.Now;
        int seconds = 0;
        string strSeconds = null, strDate = null;

        strDate = dt.Year.ToString("d4") + dt.Month.ToString("d2") + dt.Day.ToString("d2");
        if (PlayerPrefs.HasKey(KeyDaily))
        {
            strSeconds = PlayerPrefs.GetString(KeyDaily);
            // A value saved on another day fails the prefix check, so the elapsed time starts
            // again at zero.
            if (strSeconds.StartsWith(strDate))
            {
                strSeconds = strSeconds.Substring(strDate.Length);
                seconds = int.Parse(strSeconds);
            }
        }
        return seconds;
    }
}
