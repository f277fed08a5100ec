/*
 * Records which boss tracks the player has finished as bits keyed by world * TRACKS_IN_WORLD +
 * track, persisted in PlayerPrefs. It grants finishAllBosses once every track that offers a Boss
 * mode has its bit set. loadBossTracks must run first: it fills the list of required track indices
 * and restores the saved flags that doneBigBoss then extends.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 见鬼，收鬼...
/// </summary>
public class AchieveBoss
{
    private const string STR_BOSS_TRACKS = "ach_bossTracks";

    private int bossTrackFlags = 0;
    private List<int> trackList = null;
    public AchieveBoss()
    {
        trackList = new List<int>();
    }

    public void loadBossTracks()
    {
        int tCom = 0;
        GameModes tGameModes = AssetsHelper.Instance.ModeDefs;
        foreach (var td in tGameModes.trackDefs)
        {
            if (td.modes.Contains(ModeNameRefs.G_Def.Boss))
            {
                // Flattens world and track into one bit index; with three tracks per world, world
                // 2 track 1 gives 7. The Contains check keeps each index only once, even when
                // several defs share it.
                tCom = td.world * UIDefs.TRACKS_IN_WORLD + td.track;
                if (trackList.Contains(tCom))
                {
                    continue;
                }
                trackList.Add(tCom);
            }
        }
        bossTrackFlags = PlayerPrefs.GetInt(STR_BOSS_TRACKS, 0);
    }

    public void clear()
    {
        // Resets only the in-memory flags; the saved PlayerPrefs value stays until the next
        // doneBigBoss writes over it.
        bossTrackFlags = 0;
    }

    /// <summary>
    /// 完成BOSS赛道，并记录标志
    /// </summary>
    /// <param name="world"></param>
    /// <param name="track"></param>
    public void doneBigBoss(int world, int track, int schedule)
    {
        bool ifBoss = false;
        int tComm = 0;
        int flagValue = 0;

        // Only a run whose mode slot schedule is Boss on that track counts; other modes played on
        // a boss track are ignored.
        ifBoss = isBossMode(world, track, schedule);
        if (!ifBoss)
        {
            return;
        }

        tComm = world * UIDefs.TRACKS_IN_WORLD + track;

        flagValue = ((bossTrackFlags >> tComm) & 1);
        if (flagValue > 0)
        {
            return;
        }

        bossTrackFlags |= (1 << tComm);
        PlayerPrefs.SetInt(STR_BOSS_TRACKS, bossTrackFlags);

        checkComplete();
    }
    
    private bool isBossMode(int world, int track, int schedule)
    {
        TrackDefs tTrack = null;
        GameModes tGameModes = AssetsHelper.Instance.ModeDefs;
        foreach(var td in tGameModes.trackDefs)
        {
            if (world == td.world && track == td.track)
            {
                tTrack = td;
                break;
            }
        }
        // Uses the first def matching world and track; schedule indexes its modes directly, so it
        // must be a valid slot.
        if(tTrack != null && tTrack.modes[schedule] == ModeNameRefs.G_Def.Boss)
        {
            return true;
        }
        return false;
    }

    private void checkComplete()
    {
        int flag = 0;

        // An empty trackList skips the loop and grants the achievement.
        foreach(var bf in trackList)
        {
            flag = (bossTrackFlags >> bf) & 1;
            if (flag <= 0)
            {
                return;
            }
        }

        AchievementManager.Instance.setAchieve(AchievementManager.Achieve_Modes.finishAllBosses);
    }
}
