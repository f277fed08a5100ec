/*
 * Builds the judger for a race from a lazily created singleton. createJudger reads the mode type
 * the track lists at the schedule index and fetches the definition matching world, track and
 * difficulty. It then creates the judger class for that definition's type and hands it the
 * definition. Definitions come from AssetsHelper.Instance.ModeDefs, captured when the instance is
 * first built.
 */
using UnityEngine;

public class JudgeManager
{
    private GameModes mModeDefs;

    /// <summary>
    /// Private, so the only instance is the one Instance creates on first read and reuses
    /// afterwards.
    /// </summary>
    private JudgeManager()
    {
        loadModesConfig();
    }

    private static JudgeManager _instance = null;
    public static JudgeManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new JudgeManager();
            }
            return _instance;
        }
    }

    public Judger createJudger(int world, int track, int difficulty, int schedule)
    {
        Judger judger = null;
        // The track's mode type picks the definition class, and the definition's runtime type then
        // picks the judger: a LapsMode yields a LapsJudger, a GoldMode a GoldJudger, and so on.
        BaseMode mode = getModeDefs(world, track, difficulty, schedule);

        if (mode is LapsMode)
        {
            judger = new LapsJudger();
        }
        else if (mode is TimeMode)
        {
            judger = new TimeJudger();
        }
        else if (mode is BossMode)
        {
            judger = new BossJudger();
        }
        else if (mode is SurvivalMode)
        {
            judger = new SurvivalJudger();
        }
        else if (mode is GoldMode)
        {
            judger = new GoldJudger();
        }
        // setModeDefs copies world, track and difficulty onto the judger and lets the subclass
        // cast the definition to its own type.
        judger.setModeDefs(mode);
        return judger;
    }

    private BaseMode getModeDefs(int world, int track, int difficulty, int schedule)
    {
        TrackDefs trackDefs = null;
        // The Laps default is overwritten by the unconditional read from the track's mode list.
        ModeNameRefs.G_Def G_Type = ModeNameRefs.G_Def.Laps;

        trackDefs = AssetsHelper.Instance.ModeDefs.getTrackDefs(world, track);
        // schedule indexes the track's mode list, so it must be within trackDefs.modes.
        G_Type = trackDefs.modes[schedule];

        //根据模式类型返回不同的数据结构对象
        if (G_Type == ModeNameRefs.G_Def.Laps)             //竞速模式
        {
            return getLapsDefs(world, track, difficulty);
        }
        else if (G_Type == ModeNameRefs.G_Def.Time)        //挑战赛模式
        {
            return getTimeDefs(world, track, difficulty);
        }
        else if (G_Type == ModeNameRefs.G_Def.Boss)        //精灵怒模式
        {
            return getBossDefs(world, track, difficulty);
        }
        else if (G_Type == ModeNameRefs.G_Def.Survival)    //死亡冲刺模式
        {
            return getSurvivalDefs(world, track, difficulty);
        }
        else if (G_Type == ModeNameRefs.G_Def.Gold)        //金币模式
        {
           return getGoldDefs(world, track, difficulty);
        }
        else
        {
            // An unrecognised mode type is logged and yields null.
            Debug.Log("The game mode = " + G_Type + " can not support!");
            return null;
        }
    }

    /// <summary>
    /// Returns the first definition matching all three keys, or null if none does. The time, boss,
    /// survival and gold lookups below work the same way over their own lists.
    /// </summary>
    private LapsMode getLapsDefs(int world, int track, int difficulty)
    {
        foreach (LapsMode def in mModeDefs.lapDefs)
        {
            if (world == def.world && track == def.track && difficulty == def.difficulty)
            {
                return def;
            }
        }
        return null;
    }

    private TimeMode getTimeDefs(int world, int track, int difficulty)
    {
        foreach (TimeMode def in mModeDefs.timeDefs)
        {
            if (world == def.world && track == def.track && difficulty == def.difficulty)
            {
                return def;
            }
        }
        return null;
    }

    private BossMode getBossDefs(int world, int track, int difficulty)
    {
        foreach (BossMode def in mModeDefs.bossDefs)
        {
            if (world == def.world && track == def.track && difficulty == def.difficulty)
            {
                return def;
            }
        }
        return null;
    }

    private SurvivalMode getSurvivalDefs(int world, int track, int difficulty)
    {
        foreach (SurvivalMode def in mModeDefs.survivalDefs)
        {
            if (world == def.world && track == def.track && difficulty == def.difficulty)
            {
                return def;
            }
        }
        return null;
    }

    private GoldMode getGoldDefs(int world, int track, int difficulty)
    {
        foreach (GoldMode def in mModeDefs.goldDefs)
        {
            if (world == def.world && track == def.track && difficulty == def.difficulty)
            {
                return def;
            }
        }
        return null;
    }

    private void loadModesConfig()
    {
        // Keeps a reference to the shared definitions, which the lookups read when they are
        // called.
        mModeDefs = AssetsHelper.Instance.ModeDefs;
    }
}
