/*
 * Drives an interactive kart preview. It holds a KartChart of the chosen prefabs and rebuilds the
 * KartMaker kart from it on start and after every part change. UI button messages call the
 * pre/next methods, which step a per-list index with wrap-around through prePart or nextPart,
 * store the chosen prefab with setPart, and end in createKart. Awake turns off the kart's
 * NSRouteController and gravity so the previewed kart is not moved by them.
 */
using UnityEngine;

/// <summary>
/// ExecuteInEditMode makes Awake and Start run in the editor outside play mode as well, so the
/// preview is built there too.
/// </summary>
[ExecuteInEditMode]
public class KartEditorLogic : MonoBehaviour
{
    #region Members
    /// <summary>
    /// KartMaker that gets rebuilt; the button handlers return early while it is null, but Awake
    /// and Start require it to be assigned.
    /// </summary>
    public KartMaker kart;
    public bool isEditor;
    #endregion

    #region Private members
    /// <summary>
    /// Current position in each KartFactory list; all start at 0, matching the first entries Start
    /// puts into the chart.
    /// </summary>
    int mWheelIdx;
    int mCarIdx;
    int mRoleIdx;
    int mGliderIdx;
    int mWheelBaseIdx;
    KartChart mCurChart;
    #endregion

    #region MonoBehaviour interface
    void Awake()
    {
        kart.GetComponent<NSRouteController>().enabled = false;

        kart.GetComponent<Rigidbody>().useGravity = false;

        kart.GetComponent<KartControl>().m_AutoBalanceInAir = KartControl.AutoBalanceInAirMode.Horizontal;
    }

    void Start()
    {
        // Start picks the first wheel, car, glider and role; wheelBase is not assigned here and
        // keeps KartChart's default until a wheel-base button is used.
        mCurChart = new KartChart();

        mCurChart.wheel = KartFactory.Instance.prefabWheels[0];
        mCurChart.car = KartFactory.Instance.prefabKarts[0];
        mCurChart.glider = KartFactory.Instance.prefabGliders[0];
        mCurChart.role = KartFactory.Instance.prefabRoles[0];

        createKart();
    }
    #endregion

    #region Private methods
    // button click messages:{
    public void preWheel()
    {
        if (null == kart)
        {
            return;
        }

        prePart(KartFactory.Instance.prefabWheels, Part.Wheel, ref mWheelIdx);
    }

    public void nextWheel()
    {
        if (null == kart)
        {
            return;
        }

        nextPart(KartFactory.Instance.prefabWheels, Part.Wheel, ref mWheelIdx);
    }

    public void preCar()
    {
        if (null == kart)
        {
            return;
        }

        prePart(KartFactory.Instance.prefabKarts, Part.Car, ref mCarIdx);
    }

    public void nextCar()
    {
        if (null == kart)
        {
            return;
        }

        nextPart(KartFactory.Instance.prefabKarts, Part.Car, ref mCarIdx);
    }

    public void preRole()
    {
        if (null == kart)
        {
            return;
        }

        prePart(KartFactory.Instance.prefabRoles, Part.Role, ref mRoleIdx);
    }

    public void nextRole()
    {
        if (null == kart)
        {
            return;
        }

        nextPart(KartFactory.Instance.prefabRoles, Part.Role, ref mRoleIdx);
    }

    public void preGlider()
    {
        if (null == kart)
        {
            return;
        }

        prePart(KartFactory.Instance.prefabGliders, Part.Glider, ref mGliderIdx);
    }

    public void nextGlider()
    {
        if (null == kart)
        {
            return;
        }

        nextPart(KartFactory.Instance.prefabGliders, Part.Glider, ref mGliderIdx);
    }

    public void preWheelBase()
    {
        if (null == kart)
        {
            return;
        }

        prePart(KartFactory.Instance.prefabWheelBases, Part.WheelBase, ref mWheelBaseIdx);
    }

    public void nextWheelBase()
    {
        if (null == kart)
        {
            return;
        }

        nextPart(KartFactory.Instance.prefabWheelBases, Part.WheelBase, ref mWheelBaseIdx);
    }
    // }

    void randomChart(KartChart kart)
    {
        int idx = 0;

        idx = Random.Range(0, KartFactory.Instance.prefabWheels.Length);
        kart.wheel = KartFactory.Instance.prefabWheels[idx];

        idx = Random.Range(0, KartFactory.Instance.prefabKarts.Length);
        kart.car = KartFactory.Instance.prefabKarts[idx];

        idx = Random.Range(0, KartFactory.Instance.prefabRoles.Length);
        kart.role = KartFactory.Instance.prefabRoles[idx];

        idx = Random.Range(0, KartFactory.Instance.prefabGliders.Length);
        kart.glider = KartFactory.Instance.prefabGliders[idx];
    }



    /// <summary>
    /// Steps back with wrap-around: with 4 entries, index 0 becomes -1 and then 3. The list must be
    /// non-empty.
    /// </summary>
    void prePart(PrefabRefer[] srcList, Part pt, ref int partIdx)
    {
        if (null == srcList)
        {
            return;
        }

        partIdx--;
        if (partIdx < 0)
        {
            partIdx = srcList.Length - 1;
        }

        setPart(pt, srcList[partIdx]);
    }

    /// <summary>
    /// Steps forward with wrap-around: with 4 entries, index 3 becomes 4 and then 0.
    /// </summary>
    void nextPart(PrefabRefer[] srcList, Part pt, ref int partIdx)
    {
        if (null == srcList)
        {
            return;
        }

        partIdx++;
        if (partIdx >= srcList.Length)
        {
            partIdx = 0;
        }

        setPart(pt, srcList[partIdx]);
    }

    /// <summary>
    /// Wheel, car and glider slots take the entry cast to PrefabReferEx, role takes the entry as
    /// is, and wheel base keeps only the entry's inner prefab. Any change ends in a full rebuild.
    /// </summary>
    void setPart(Part pt, PrefabRefer prefab)
    {
        switch (pt)
        {
        case Part.Wheel:
            mCurChart.wheel = prefab as PrefabReferEx;
            break;
        case Part.Car:
            mCurChart.car = prefab as PrefabReferEx;
            break;
        case Part.Role:
            mCurChart.role = prefab;
            break;
        case Part.Glider:
            mCurChart.glider = prefab as PrefabReferEx;
            break;
        case Part.WheelBase:
            mCurChart.wheelBase = prefab.prefab;
            break;
        default:
            break;
        }

        createKart();
    }

    /// <summary>
    /// Copies all five prefabs onto the KartMaker before its createKart runs; wheel, car, glider
    /// and role must be set in the chart because their .prefab is read.
    /// </summary>
    void createKart()
    {
        kart.prefabWheel = mCurChart.wheel.prefab;
        kart.prefabCar = mCurChart.car.prefab;
        kart.prefabGlider = mCurChart.glider.prefab;
        kart.prefabRole = mCurChart.role.prefab;
        kart.prefabWheelBase = mCurChart.wheelBase;

        kart.createKart();
    }

    /// <summary>
    /// Selects which chart slot setPart writes.
    /// </summary>
    enum Part
    {
        Wheel = 0,
        Car = 1,
        Role = 2,
        Glider = 3,
        WheelBase = 4
    }
    #endregion
}
