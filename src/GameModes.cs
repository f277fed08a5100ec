/*
 * Defines serializable tables of tracks, mode names, rewards, per-mode settings and AI tuning,
 * which a GameModes asset holds as lists. Its lookup methods scan the lists in order and return
 * the first match, or null or 0 when nothing matches. getTrackName and getNpcNumber index arrays
 * directly, so a value out of range throws IndexOutOfRangeException.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;
[Serializable]
public class TrackDefs
{
 	public string name=string.Empty;
    public int world;
    public int track;
    public int difficulty;
	public List<ModeNameRefs.G_Def> modes;
}

[Serializable]
public class ModeConfigRefer
{
	public string name="ModeIconLaps";
	/// <summary>
	/// This is the key matched by getModeName, getModeInfo and getNpcNumber.
	/// </summary>
	public ModeNameRefs.G_Def mode;
	public string info="STR_INTRO_LAPS";
	/// <summary>
	/// NPC counts are indexed by difficulty; this array is used when pMode is 0, and doubleNpcs for
	/// any other pMode.
	/// </summary>
	public int[] soloNpcs;
	public int[] doubleNpcs;
}

[Serializable]
public class ModeNameRefs
{
	public enum G_Def
	{
		Laps, Time, Gold, Boss, Survival
	}
	/// <summary>
	/// The mode lookups scan this list in order, so the first entry for a mode shadows any later
	/// ones.
	/// </summary>
	public List<ModeConfigRefer> modeRefers;
	public string[] trackSpriteNames;
}

[Serializable]
public class RewardsRefs
{
	public string  name;
	public int     difficulty;
	public int     coins;
	public int     perAttackCoins= 20;
}

[Serializable]
public class BaseMode    
{
	public string name = "mode";
    public int world;
    public int track;
    public int difficulty;

    public int 	rewardTime = 300;
}

// Laps Mode
[Serializable]
public class LapsMode : BaseMode
{
    public int   winRank;
    public int   laps = 3;
    public float winDelay = 10.0f;
}

// time mode
[Serializable]
public class TimeMode : BaseMode
{
    public int   laps;
    public float limitedTime= 60.0f;
}

// gold mode
[Serializable]
public class GoldMode : BaseMode
{             
    public int   winGold = 100;
    public float maxTime = 60.0f;
}

//  boss mode
[Serializable]
public class BossMode : BaseMode
{
    public int winRank;
    public int laps = 3;
    public float AIStartTime = 3.0f;
    public float PlayerStartTime = 20.0f;
}

// survival mode
[Serializable]
public class SurvivalMode : BaseMode
{
    public float blastTime = 10.0f;
}

// setup ai attributes
[Serializable]
public class AIAttributes
{
    public float power = 1160.0f;
    public float maxSpeed = 25.0f;
    public float steer = 90.0f;
}

public class GameModes : ScriptableObject 
{
	/// <summary>
	/// getRewardsRef searches this list for an exact difficulty match.
	/// </summary>
	public List<RewardsRefs>   rewardsDefs;
	public ModeNameRefs         nameDefs;
	public List<TrackDefs>     trackDefs;
	public List<LapsMode>      lapDefs;
	public List<TimeMode>      timeDefs;
	public List<GoldMode>      goldDefs;
	public List<BossMode>      bossDefs;
	public List<SurvivalMode>  survivalDefs;
	
	public AIAttributes[]      easyAIAttributes;
	public AIAttributes[]      normalAIAttributes;
	public AIAttributes[]      hardAIAttributes;
	
	public RewardsRefs getRewardsRef(int difficulty)
	{
		foreach(RewardsRefs ref0 in rewardsDefs)
		{
			if (difficulty == ref0.difficulty)
			{
				return ref0;
			}
		}
		
		return null;
	}
	
	public string getModeName(ModeNameRefs.G_Def mode)
	{
		foreach(ModeConfigRefer r in nameDefs.modeRefers)
		{
			if ( r.mode == mode )
			{
				return r.name;
			}
		}
		return null;
	}
	
	public string getModeInfo(ModeNameRefs.G_Def mode)
	{
		foreach(ModeConfigRefer r in nameDefs.modeRefers)
		{
			if ( r.mode== mode)
			{
				return r.info;
			}
		}
		return null;
	}
	
	/// <summary>
	/// A negative difficulty returns 0 before any lookup. For mode Laps, pMode 1 and difficulty 2,
	/// the result is doubleNpcs[2] of the first Laps entry.
	/// </summary>
	public int getNpcNumber(ModeNameRefs.G_Def mode, int pMode, int difficulty)
	{
		if (difficulty<0)
		{
			return 0;
		}
		foreach(ModeConfigRefer r in nameDefs.modeRefers)
		{
			if (r.mode== mode)
			{
				if (pMode==0)
					return r.soloNpcs[difficulty];
				else
					return r.doubleNpcs[difficulty];
			}
		}
		return 0;
	}
	
	public string getTrackName(int level)
	{
		// level is a 0-based index into trackSpriteNames.
		return nameDefs.trackSpriteNames[level];
	}
	
	public TrackDefs getTrackDefs(int world, int track)
	{ 
		foreach(TrackDefs t in trackDefs)
		{
			// Both world and track must match, and a duplicate pair resolves to its first entry.
			if (world == t.world && track == t.track)
			{
				return t;
			}
		}
		
		return null;
	}
}
