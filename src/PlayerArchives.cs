/*
 * Keeps the player's coins, unlock progress and a daily attendance calendar in PlayerPrefs behind
 * a lazily created singleton. loadArchives must run before the calendar methods. It builds
 * day-mark lists for last month, this month and next month into mCalendars, keyed by year and
 * month, and reloads the index of saved calendar keys. markAttend marks today, saves every loaded
 * month and, on the first of a month, deletes the month two back. AttendDays counts the current
 * unbroken run of attended days.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Hashtable = System.Collections.Hashtable;
using System;


public class PlayerArchives
{
    #region constants
    /// <summary>
    /// PlayerPrefs key holding the comma-separated list of calendar keys written so far.
    /// </summary>
    private const string SAV_KEYS = "Sav_Keys";
    private static string[] Val_Split = new string[] { "," };
    private static string[] E_Split = new string[] { "=" };
    private const string K_Split = "-";
    public const int Mark_Future = 0;
    public const int Mark_Attend = 1;
    public const int Mark_Unattend = 2;

    /// <summary>
    /// AttendDays looks into the previous month only while the current month's run is below this
    /// value.
    /// </summary>
    public const int Max_Attend_Days = 26;
    private const string SV_COINS = "sv_coins";
    #endregion

    #region options

    #endregion

    #region fields
    private List<string> mSavKeys;
    private Hashtable mCalendars;
    private int mCoins;
    #endregion

    #region prop
    private static PlayerArchives _instance = null;
    public static PlayerArchives Instance
    {
        get
        {
            if(_instance == null)
            {
                _instance = new PlayerArchives();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Returns the loaded mark list for the month that lies months away from now, or null when
    /// loadArchives did not load it; loadArchives loads only offsets -1, 0 and 1.
    /// </summary>
    public List<int> MarksFromNow(int months)
    {
        DateTime now = DateTime.Now;
        string key;

        if (months != 0)
            now = DateTime.Now.AddMonths(months);

        // The key is the year, then K_Split, then the month number without padding.
        key = now.Year.ToString() + K_Split + now.Month.ToString();
        if (mCalendars.ContainsKey(key))
            return mCalendars[key] as List<int>;
        return null;
    }

    public int Coins
    {
        get { return mCoins; }
        // Negative values are stored as 0, and every set is written to PlayerPrefs at once.
        set
        {
            mCoins = value;
            if (mCoins < 0) {
                mCoins = 0;
            }
            PlayerPrefs.SetInt(SV_COINS, mCoins);
        }
    }
    #endregion

    #region contructor
    private PlayerArchives()
    {
        mSavKeys = new List<string>();
        mCalendars = new System.Collections.Hashtable();
        mCoins = PlayerPrefs.GetInt(SV_COINS, 0);
    }
    #endregion

    #region external method
    public void loadArchives()
    {
        string calKey = string.Empty;
        int i = 0;
        List<int> itMonth = null;
        DateTime dt = DateTime.Now;
        mCalendars.Clear();

        // i runs through -1, 0 and 1: last month, this month and next month.
        for (i = -1; i < 2; i++)
        {
            dt = DateTime.Now.AddMonths(i);
            calKey = dt.Year.ToString() + K_Split + dt.Month.ToString();
            itMonth = getMonthMarks(dt);
            // For this month, unmarked days from index Day onward, which means from tomorrow,
            // become Mark_Future. For next month, all unmarked days become Mark_Future. Past
            // unmarked days stay Mark_Unattend.
            if (i == 0)
                replaceUnattend(itMonth, dt.Day, Mark_Future);
            if (i > 0)
                replaceUnattend(itMonth, 0, Mark_Future);
            // Hashtable.Add throws on a duplicate key, which the Clear above prevents.
            mCalendars.Add(calKey, itMonth);
        }
        loadSavKeys();
    }

    public void saveArchives()
    {
        int i = 0;
        string savValue = null;
        List<int> marks = null;
        foreach (DictionaryEntry item in mCalendars)
        {
            savValue = string.Empty;
            marks = item.Value as List<int>;
            for (i = 0; i < marks.Count; i++)
            {
                if (marks[i] == Mark_Attend) {
                    // Only attended days are written, as day-index=mark entries each followed by a
                    // comma; for example, days 1 and 3 attended give 0=1,2=1,.
                    savValue += ((i).ToString() + E_Split[0] + marks[i] + Val_Split[0]);
                }
            }
            setSaveString(item.Key.ToString(), savValue);
        }
    }

    public bool markAttend()
    {
        DateTime now = DateTime.Now;
        string calKey = null;
        List<int> marks = null;

        calKey = now.Year.ToString() + K_Split + now.Month.ToString();
        marks = mCalendars[calKey] as List<int>;
        // Needs this month loaded by loadArchives; Day is 1-based, while the list is 0-based.
        if (marks[now.Day - 1] != Mark_Attend)
        {
            marks[now.Day - 1] = Mark_Attend;
            saveArchives();
            // On the first of a month, the month two back falls outside the kept three-month
            // window and is deleted.
            if (now.Day == 1) clearEarlierMarks();
            return true;
        }
        return false;
    }

    public int AttendDays()
    {
        List<int> marks = null;
        int days = 0;
        bool needAdd = false;
        marks = MarksFromNow(0);
        // Counts back from today. needAdd stays true only if every day from today back to the 1st
        // was attended. For example, on the 3rd with days 1 to 3 attended it gives 3, and two
        // attended days at the end of last month make 5.
        days = getContinueDays(marks, DateTime.Now.Day, ref needAdd);
        if (needAdd && days < Max_Attend_Days) {
            marks = MarksFromNow(-1);
            days += getContinueDays(marks, marks.Count, ref needAdd);
        }
        return days;
    }

    public int getUnlockLevel()
    {
        int ulv = 0;
        int xlv = 0;

        ulv = PlayerPrefs.GetInt("unlockLevel", 0);
        // World sits in bits 8-15 and track in bits 0-7, so world 2, track 3 is stored as 515 and
        // read back as 2 * TRACKS_IN_WORLD + 3.
        xlv = ((ulv >> 8) & 0xFF) * UIDefs.TRACKS_IN_WORLD + (ulv & 0xFF);
        return xlv;
    }

    public void saveUnlockLevel(int world, int track)
    {
        int ulv = 0;

        ulv = (world << 8) | track;
        PlayerPrefs.SetInt("unlockLevel", ulv);
    }
    #endregion

    #region internal methods
    private void clearEarlierMarks()
    {
        string key = null;
        DateTime dt = DateTime.Now.AddMonths(-2);
        key = dt.Year.ToString() + K_Split + dt.Month.ToString();
        deleteKey(key);
        if (mCalendars.ContainsKey(key))
            mCalendars.Remove(key);
    }

    private int getContinueDays(List<int> marks, int today, ref bool needAdd)
    {
        int i = 0;
        int days = 0;
        // needAdd ends false when a non-attended day stops the count before index 0.
        needAdd = true;
        for (i = today - 1; i >= 0; i--)
        {
            if (marks[i] != Mark_Attend)
            {
                needAdd = false;
                break;
            }
            days++;
        }
        return days;
    }
    private void replaceUnattend(List<int> allMarks, int today, int replaceMark)
    {
        int i = 0;
        for (i = today; i < allMarks.Count; i++)
        {
            if (allMarks[i] == Mark_Unattend)
            {
                allMarks[i] = replaceMark;
            }
        }
    }
    private List<int> getMonthMarks(DateTime dt)
    {
        int days = 0;
        int i = 0;
        int mark = 0;
        string key = dt.Year.ToString() + K_Split + dt.Month.ToString();
        string[] months = null;
        List<int> ret = null;

        days = DateTime.DaysInMonth(dt.Year, dt.Month);

        if (PlayerPrefs.HasKey(key))
            months = PlayerPrefs.GetString(key).Split(Val_Split, StringSplitOptions.RemoveEmptyEntries);

        ret = new List<int>();

        for (i = 0; i < days; i++)
        {
            mark = getDayMark(months, i);
            ret.Add(mark);
        }

        return ret;
    }

    /// <summary>
    /// day is zero-based; entries without both parts are skipped, and a day with no entry reads as
    /// Mark_Unattend.
    /// </summary>
    private int getDayMark(string[] vals, int day)
    {
        int i = 0;
        int itemDay = 0;
        string[] result = null;
        if (vals == null) return Mark_Unattend;
        for (i = 0; i < vals.Length; i++)
        {
            result = vals[i].Split(E_Split, StringSplitOptions.RemoveEmptyEntries);
            if (result.Length > 1)
            {
                itemDay = int.Parse(result[0]);
                if (itemDay == day) return int.Parse(result[1]);
            }
        }
        return Mark_Unattend;
    }

    private void loadSavKeys()
    {
        string[] keys = null;
        mSavKeys.Clear();
        if (PlayerPrefs.HasKey(SAV_KEYS))
        {
            keys = PlayerPrefs.GetString(SAV_KEYS).Split(Val_Split, StringSplitOptions.RemoveEmptyEntries);
            foreach (var item in keys)
            {
                mSavKeys.Add(item);
            }
        }
    }
    private void setSaveString(string key, string value)
    {
        string sav = null;
        // The key list is rewritten only when a new key appears; the value itself is written every
        // time.
        if (!mSavKeys.Contains(key))
        {
            mSavKeys.Add(key);
            sav = string.Empty;
            foreach (var item in mSavKeys)
            {
                sav += item + Val_Split[0];
            }
            PlayerPrefs.SetString(SAV_KEYS, sav);
        }
        PlayerPrefs.SetString(key, value);
    }

    private void deleteKey(string key)
    {
        string sav = string.Empty;
        if (mSavKeys.Remove(key))
        {
            foreach (var item in mSavKeys)
            {
                sav += item + Val_Split[0];
            }
            PlayerPrefs.SetString(SAV_KEYS, sav);
        }
        PlayerPrefs.DeleteKey(key);
    }
    #endregion
}
