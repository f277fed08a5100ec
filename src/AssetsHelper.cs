/*
 * Lazily creates one shared holder that loads each configuration ScriptableObject from a Resources
 * folder on first request and caches it for later calls. Every property follows the same pattern:
 * a null field triggers Resources.Load with a name from UIDefs, followed by an as-cast to the
 * expected type.
 */
using UnityEngine;

/// <summary>
/// 确保各种资源为一个实例。
/// </summary>
public class AssetsHelper
{
    private AssetsHelper()
    {
    }

    private static AssetsHelper _instance = null;
    public static AssetsHelper Instance
    {
        get
        {
            // Created on first access; because the constructor is private, this getter is the only
            // way to obtain the holder.
            if(_instance == null)
            {
                _instance = new AssetsHelper();
            }
            return _instance;
        }
    }

    // 资源在 Resources 下加载...
    private KartConfig mKtConfig = null;
    public KartConfig KtConfig
    {
        get
        {
            if(null == mKtConfig)
            {
                // If the asset is missing or of another type, the cast yields null, so nothing is
                // cached and the load is tried again on the next access.
                mKtConfig = Resources.Load(UIDefs.KartConfig_file) as KartConfig;
            }
            return mKtConfig;
        }
    }

    private KartComponents mKtComponents = null;
    public KartComponents KtComponents
    {
        get
        {
            if (null == mKtComponents)
            {
                mKtComponents = Resources.Load(UIDefs.KartComponents_file) as KartComponents;
            }
            return mKtComponents;
        }
    }

    private GameModes mModeDefs = null;
    public GameModes ModeDefs
    {
        get
        {
            if(null == mModeDefs)
            {
                mModeDefs = Resources.Load(UIDefs.GameModes_file) as GameModes;
            }
            return mModeDefs;
        }
    }

    private MissionAssets mMissionDefs = null;
    public MissionAssets MissionDefs
    {
        get
        {
            if (null == mMissionDefs)
            {
                mMissionDefs = Resources.Load(UIDefs.Missions_file) as MissionAssets;
            }
            return mMissionDefs;
        }
    }

    private AchieveConfig mAchieveDefs = null;
    public AchieveConfig AchieveDefs
    {
        get
        {
            if(null == mAchieveDefs)
            {
                mAchieveDefs = Resources.Load(UIDefs.AchieveConfig_file) as AchieveConfig;
            }
            return mAchieveDefs;
        }
    }

    private PopupAssets mPopupDefs = null;
    public PopupAssets PopupDefs
    {
        get
        {
            if(null == mPopupDefs)
            {
                mPopupDefs = Resources.Load(UIDefs.Popups_file) as PopupAssets;
            }
            return mPopupDefs;
        }
    }
}
