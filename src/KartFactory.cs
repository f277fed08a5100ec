/*
 * Builds kart GameObjects from a KartChart by cloning a skeleton prefab and giving the chosen part
 * prefabs to its KartMaker. It also exposes the prefab arrays and config held by
 * AssetsHelper.Instance. The constructor is private, so the lazily created singleton behind
 * Instance is the only object. Player and AI karts differ only in skeleton, trigger layer and
 * whether KartMaker stays enabled. Helpers find child Transforms by exact name, and the add
 * methods pass config entries on to KtConfig.
 */
using UnityEngine;
using System.Collections.Generic;

#pragma warning disable 0219, 1685
[ExecuteInEditMode]
public class KartFactory
{
    #region Separator
    public const string F_Enter = "\r\n";
    public const string F_Equal = "=";
    public const string F_Split = ",";
    public const string F_And = "+";
    public const string F_RegionStart = "{";
    public const string F_RegionEnd = "}";
    public const string F_WheelStart = "Wheel<->";
    public const string F_CarStart = "Car<->";
    public const string F_CarClderStart = "CarClder<->";
    public const string F_RoleStart = "Role<->";
    public const string F_GliderStart = "Glider<->";
    public const string F_WheelBaseStart = "WheelBase<->";
    public const string F_None = "None";

    /// <summary>
    /// These arrays are meant for String.Split. Splitting "\r\n" with F_EnterSeparates gives an
    /// empty string between the two characters unless empty entries are removed.
    /// </summary>
    public static char[] F_PropertySeparates = new char[] { ',' };
    public static char[] F_ValueSeparates = new char[] { '=' };
    public static char[] F_EnterSeparates = new char[] { '\r', '\n' };

    public static string K_Clone = "Clone";

    public const string K_Kart = "Kart";

    public const string K_ClderRoot = "ClderRoot";
    public const string K_ClderCar = "ClderCar";
    public const string K_ClderCarBody = "ClderCarBody";
    public const string K_ClderCarHead = "ClderCarHead";
    public const string K_ClderCarTrigger = "ClderCarTrigger";
    public const string K_ClderWheels = "ClderWheels";
    public const string K_ClderWheelFL = "ClderWheelFL";
    public const string K_ClderWheelFR = "ClderWheelFR";
    public const string K_ClderWheelRL = "ClderWheelRL";
    public const string K_ClderWheelRR = "ClderWheelRR";

    public const string K_MeshRoot = "MeshRoot";
    public const string K_MeshCar = "MeshCar";
    public const string K_MeshCarRole = "MeshCarRole";
    public const string K_MeshCarGlider = "MeshCarGlider";
    public const string K_MeshWheels = "MeshWheels";
    public const string K_MeshWheelFL = "MeshWheelFL";
    public const string K_MeshWheelFR = "MeshWheelFR";
    public const string K_MeshWheelRL = "MeshWheelRL";
    public const string K_MeshWheelRR = "MeshWheelRR";
    public const string K_MeshWheelBase = "MeshWheelBase";
    public const string K_MeshWheelFAxis = "MeshWheelFAxis";
    public const string K_MeshWheelRAxis = "MeshWheelRAxis";
    #endregion
    #region Public Data
    /// <summary>
    /// Indices into Wheel_Names and Wheel_Clder_Names. The FL, FR, RL, RR order must match both
    /// arrays; for example, Wheel_Names[W_RL] is "MeshWheelRL".
    /// </summary>
    public const int W_FL = 0; 
    public const int W_FR = 1;
    public const int W_RL = 2;
    public const int W_RR = 3;
    public static readonly string[] Wheel_Names = { K_MeshWheelFL, K_MeshWheelFR, K_MeshWheelRL, K_MeshWheelRR };
    public static readonly string[] Wheel_Clder_Names = { K_ClderWheelFL, K_ClderWheelFR, K_ClderWheelRL, K_ClderWheelRR };

    /// <summary>
    /// Indices into Car_Clder_Names, in body, head, trigger order; for example,
    /// Car_Clder_Names[C_Trigger] is "ClderCarTrigger".
    /// </summary>
    public const int C_Body = 0;
    public const int C_Head = 1;
    public const int C_Trigger = 2;
    public static readonly string[] Car_Clder_Names = { K_ClderCarBody, K_ClderCarHead, K_ClderCarTrigger };
    #endregion

    #region Component Prefabs
    private KartFactory()
    {
    }

    private static KartFactory _instance = null;
	/// <summary>
	/// The object is created on the first read, and every later read returns that same object.
	/// </summary>
	public static KartFactory Instance {
		get { 
			if(_instance == null)
			{
                _instance = new KartFactory();
			}
			return _instance;
		}
	}

    /// <summary>
    /// These properties read AssetsHelper.Instance.KtComponents on each access. They hold nothing
    /// here, so they return whatever that object holds at call time.
    /// </summary>
    public PrefabReferEx[] prefabWheels
    {
        get { return AssetsHelper.Instance.KtComponents.referWheels; }
    }

    public PrefabReferEx[] prefabKarts
    {
        get { return AssetsHelper.Instance.KtComponents.referKarts; }
    }

    public PrefabRefer[] prefabRoles
    {
        get { return AssetsHelper.Instance.KtComponents.referRoles; }
    }

    public PrefabReferEx[] prefabGliders
    {
        get { return AssetsHelper.Instance.KtComponents.referGliders; }
    }

    public PrefabRefer[] prefabWheelBases
    {
        get { return AssetsHelper.Instance.KtComponents.referWheelBases; }
    }

    public Transform[] prefabWheelAxises
    {
        get { return AssetsHelper.Instance.KtComponents.prefabWheelAxises; }
    }

    public GameObject kartSkeleton
    {
        get { return AssetsHelper.Instance.KtComponents.kartSkeleton; }
    }

    public GameObject aiKartSkeleton
    {
        get { return AssetsHelper.Instance.KtComponents.aiKartSkeleton; }
    }

    /// <summary>
    /// Linear search by prefab name that returns the first exact match. It returns null when no
    /// name matches or the array is empty.
    /// </summary>
    public Transform getWheelBase(string bsName)
    {
        foreach (PrefabRefer wb in prefabWheelBases)
		{
			if(bsName == wb.prefab.name)
			{
				return wb.prefab;
			}
		}
        return null;
    }
    #endregion

    #region Data Source
    public KartConfig KtConfig
    {
        get { return AssetsHelper.Instance.KtConfig; }
    }
    #endregion

    #region Create
    public GameObject createPlayerKart(KartChart chart, bool editable = true)
    {
        return createKartWithChart(kartSkeleton, chart, true, editable);
    }
    public GameObject createAIKart(KartChart chart)
    {
        return createKartWithChart(aiKartSkeleton, chart, false, false);
    }
    /// <summary>
    /// The skeleton must carry a KartMaker; otherwise GetComponent returns null and the next line
    /// throws. Every part of the chart is read through .prefab, so a null part also throws. The
    /// prefabs and texture are set before createKart runs.
    /// </summary>
    public GameObject createKartWithChart(GameObject skeleton, KartChart chart, bool isPlayer, bool editable = true)
    {
        KartMaker km = null;
        GameObject kart = null;
        Transform ktTrigger = null;

        kart = GameObject.Instantiate(skeleton) as GameObject;
        km = kart.GetComponent<KartMaker>();
        km.prefabWheel = chart.wheel.prefab;
        km.prefabCar = chart.car.prefab;
        km.prefabRole = chart.role.prefab;
        km.prefabGlider = chart.glider.prefab;
        km.prefabWheelBase = chart.wheelBase;
        km.carTex = chart.curTex;
        km.createKart();

        // Disabling happens after createKart, so a non-editable kart is still fully built, but the
        // disabled KartMaker gets no further Unity update calls.
        km.enabled = editable;

        // The trigger reference is read only after createKart has run. Its layer is the only
        // per-kart difference set here apart from the skeleton and enabled state.
        ktTrigger = km.m_SkColliderTrigger;
        if (isPlayer)
        {
            ktTrigger.gameObject.layer = 14;
        }
        else
        {
            ktTrigger.gameObject.layer = 13;
        }

        return kart;
    }

    public Transform getTransformWithNameFromChildren(GameObject go, string name)
    {
        // GetComponentsInChildren also returns go's own Transform, so go itself can match the
        // name, and by default it skips inactive children.
        Transform[] children = go.GetComponentsInChildren<Transform>();
        return getTransformWithNameFromChildren(children, name);
    }

    /// <summary>
    /// Returns the first Transform in array order whose name matches exactly and case-sensitively,
    /// or null if none does.
    /// </summary>
    public Transform getTransformWithNameFromChildren(Transform[] children, string name)
    {
        foreach (Transform t in children)
        {
            if (t.name.Equals(name)){
                return t;
            }
        }
        return null;
    }

    /// <summary>
    /// The result has one entry per name, in the same order as names. A name that is not found adds
    /// null, so the count always equals names.Length, and a repeated name adds the same Transform
    /// twice.
    /// </summary>
    public List<Transform> getTransformsWithNamesFromChildren(Transform[] children, string[] names)
    {
        int i = 0;
        Transform t = null;
        List<Transform> ls_t = new List<Transform>();
        for (i = 0; i < names.Length; i++)
        {
            t = getTransformWithNameFromChildren(children, names[i]);
            ls_t.Add(t);
        }
        return ls_t;
    }

    public List<Transform> getTransformsWithNamesFromChildren(GameObject go, string[] names)
    {
        Transform[] children = go.GetComponentsInChildren<Transform>();
        return getTransformsWithNamesFromChildren(children, names);
    }
    #endregion

    #region Add functions
    /// <summary>
    /// Each add method passes its entry straight to the current KtConfig without any check here.
    /// </summary>
    public void addWheelConfig(WheelCf wCf)
    {
        KtConfig.addWheelConfig(wCf);
    }

    public void addCarConfig(CarCf cCf)
    {
        KtConfig.addCarConfig(cCf);
    }

    public void addRoleConfig(RoleCf rCf)
    {
        KtConfig.addRoleConfig(rCf);
    }

    public void addGliderConfig(GliderCf gCf)
    {
        KtConfig.addGliderConfig(gCf);
    }

    public void addWheelBaseConfig(WheelBaseCf wbCf)
    {
        KtConfig.addWheelBaseConfig(wbCf);
    }
    #endregion

    private void loadKartConfigs()
    {

    }
}
