/*
 * Ranks karts along the track every frame and keeps the lap length for the current track. Awake
 * registers the singleton and reads the lap length from the track's head checkpoint. Start takes
 * the kart list from the KartGameManager on the same GameObject and binds each rank label to a
 * kart. Update re-sorts that shared list in place and writes each kart's index as its Rank.
 * removeKart takes a kart out of the race and notifies listeners through evtRemoveKart.
 */
using UnityEngine;
using System.Collections.Generic;
using Rand = UnityEngine.Random;
using Debug = UnityEngine.Debug;

using Compare = System.Comparison<NSRouteController>;

public class NSRouteManager : MonoBehaviour
{
    public const string SPLIT_SIGN = "_";

    #region fields
    /// Track route , In each scene it must has one head
    /// - the index is same as trackId
    public NSCheckPoint[] ckPointHeads;

    private float mLapDistance;
    private float mHalfLapDistance;
    private float mQuarterLapDistance;


    public UIRank[] UIShowRanks;
    private List<Vector3> mRankPoses;


    private List<NSRouteController> mKarts;

    #endregion
    
    #region prop
    /// <summary>
    /// Raised by removeKart after the kart is removed and deactivated; NSMapMapper uses it to drop
    /// the kart's minimap icon.
    /// </summary>
    public System.Action<NSRouteController> evtRemoveKart;

    private static NSRouteManager _instance = null;
    public static NSRouteManager Instance
    {
        get
        {
            if (null == _instance)
            {
                Debug.Log("NSRouteManager is singleton, please add the script to a gameobject.");
            }
            return _instance;
        }
    }

    /// <summary>
    /// ckPointHeads is indexed by track id (a negative id reads track 0), so it needs an entry for
    /// every track id in use.
    /// </summary>
    public NSCheckPoint TrackCheckPoint { get { return ckPointHeads[Mathf.Max(KartGameManager.sTrackId, 0)]; } }

    /// <summary>get track length</summary>
    public float LapDistance { get { return mLapDistance; } }
    public float HalfLapDistance { get { return mHalfLapDistance; } }
    public float QuarterLapDistance { get { return mQuarterLapDistance; } }
    #endregion

    #region engine methods
    /// singleton
    void Awake()
    {
        // A second instance only logs and returns, leaving its own fields unset.
        if (null != _instance)
        {
            Debug.Log("NSRouteManager is singleton, please do not add twice or more.");
            return;
        }
        _instance = this;

        mRankPoses = new List<Vector3>();

        setDistances();
    }

    // Use this for initialization
    void Start() { setKarts(); }

    // Update is called once per frame
    void Update()
    {
        int i = 0;

        if (mKarts == null) return;

        // Sorting the shared Karts list itself means other users of that list see it in rank
        // order. The stable sort keeps tied karts in their previous order, and Rank is zero-based.
        NSRouteHelper.bubbleSort(mKarts, compareRoute);
        for (i = 0; i < mKarts.Count; i++)
        {
            mKarts[i].Rank = i;
        }
    }
    #endregion

    #region external method
    public bool removeKart(NSRouteController kart)
    {
        bool isOk = mKarts.Remove(kart);
        if(isOk)
        {
            kart.gameObject.SetActive(false);
            if (evtRemoveKart != null)
                evtRemoveKart(kart);
        }
        return isOk;
    }
    #endregion

    #region internal methods
    private void setRankPoses()
    {
        int i = 0;
        mRankPoses.Clear();
        for (i = 0; i < UIShowRanks.Length; i++)
        {
            // The slots are taken from the labels' starting positions before any label is handed
            // them.
            mRankPoses.Add(UIShowRanks[i].transform.localPosition);
        }

        for (i = 0; i < UIShowRanks.Length; i++)
        {
            UIShowRanks[i].setPoses(mRankPoses);
        }
    }
    private void setKarts()
    {
        int i = 0;

        KartGameManager kartMgr = base.GetComponent<KartGameManager>();
        if (null == kartMgr) return;

        mKarts = kartMgr.Karts;
        // Each rank label follows one kart and slides to the slot of that kart's rank.
        setRankPoses();
        for (i = 0; i < UIShowRanks.Length; i++)
        {
            // Label i follows kart i, so there must be at least as many karts as labels.
            UIShowRanks[i].Route = mKarts[i];
        }
    }

    /// <summary>
    /// Distance on the horizontal x-z plane; height is ignored.
    /// </summary>
    private float distanceV2(Vector3 start, Vector3 end)
    {
        Vector2 vs = Vector2.zero;
        Vector2 ve = Vector2.zero;

        vs.x = start.x;
        vs.y = start.z;

        ve.x = end.x;
        ve.y = end.z;

        return Vector2.Distance(vs, ve);
    }

    private void setDistances()
    {
        int trackId = KartGameManager.sTrackId;
        if (trackId < 0) trackId = 0;
        NSCheckPoint startCk = ckPointHeads[trackId];

        if (!startCk.transform.parent.gameObject.activeSelf)
            startCk.transform.parent.gameObject.SetActive(true);
        
        // On entry, the head checkpoint's distance holds the full lap length; it is then reset to
        // 0 so it marks the start. A value of 800 gives a half lap of 400 and a quarter lap of
        // 200.
        mLapDistance = startCk.distance;
        mHalfLapDistance = mLapDistance / 2;
        mQuarterLapDistance = mLapDistance / 4.0f;
        startCk.distance = 0;
    }

    private int compareComponents<T>(T fstTmp, T secTmp) where T : Component
    {
        int fstIndex = 0;
        int secIndex = 0;
        int signIndex;

        // The number follows the first SPLIT_SIGN in a name, so a name like Point_3 compares by 3;
        // ties return 1, never 0.
        signIndex = fstTmp.name.IndexOf(SPLIT_SIGN);
        fstIndex = int.Parse(fstTmp.name.Substring((signIndex + 1)));
        secIndex = int.Parse(secTmp.name.Substring((signIndex + 1)));

        if (fstIndex >= secIndex) { return 1; }
        return -1;
    }

    private int compareRoute(NSRouteController one, NSRouteController two)
    {
        // Same route
        if (one == two) { return 0; }

        // Finished karts come first, ordered by lower UseTime; unfinished karts follow, ordered by
        // greater Distance. A negative result puts one ahead of two.
        if (one.IsFinish && two.IsFinish)
        {
            if (one.UseTime < two.UseTime)
            { return -1; }
            else if (one.UseTime > two.UseTime)
            { return 1; }
            return 0;
        }
        else if (one.IsFinish && !two.IsFinish)
        { return -1; }
        else if (!one.IsFinish && two.IsFinish)
        { return 1; }

        if (one.Distance == two.Distance)
        { return 0; }

        if (one.Distance > two.Distance)
        {
            return -1;
        }
        return 1;

    }
    #endregion
}
