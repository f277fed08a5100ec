/*
 * Defines serializable configuration records for kart parts, all derived from BaseCf: wheels, car
 * bodies, driver roles, gliders, wheel bases and texture sets. The KartConfig asset stores these
 * in one list per kind, and each record is identified by the pair theName and referName. The add
 * methods upsert: an existing record with the same pair is overwritten field by field through the
 * virtual cloneFields chain, otherwise a fresh copy is appended, so a list never holds the
 * caller's own instance. The get methods return the first match or null.
 */
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// 赛车配置的基础类型，每个赛车组件，都包括其定义字段，以及其贴图的配置，
/// 贴图采用统一的外部定义，以2个uv字段作为关联。
/// 所有设置的技能属性，也公共在这里。
/// </summary>
[System.Serializable]
public class BaseCf
{
    /// <summary>
    /// 这个对象的显示名称，通常为车友名，或者赛车名。
    /// </summary>
    public string theName;
    /// <summary>
    /// 这个对象关联到游戏逻辑配置中的名称，便于动态加载转换。
    /// </summary>
    public string referName;

    /// <summary>
    /// Names start empty rather than null, so the Equals calls in KartConfig.getConfig can run on
    /// records built through this constructor.
    /// </summary>
    public BaseCf()
    {
        theName = string.Empty;
        referName = string.Empty;
    }
    /// <summary>
    /// 用快贴图的配置。
    /// </summary>
    public int[] texUvs = new int[2];
    /// <summary>
    /// 默认为第一张。
    /// </summary>
    public int texIndex = 0;

    //characters...
    public float topSpeed = 350.0f;
    /// <summary>
    /// These driving defaults are shared by every part type. cloneFields copies each of them one by
    /// one, so any field added here also needs a line there.
    /// </summary>
    public float lowAccelerate = 1f;
    public float highAccelerate = 2f;
    public float turnRadiusAtLowSpeed = .8f;
    public float turnRadiusAtHighSpeed = 3.0f;
    public float shiftSmoothness = .3f;
    public float engineBrake = 20f;
    public float breakFactor = .1f;
    public float tractionControl = .8f;
    public float driftControl = 6.5f;
    public float grassSlowDampingRateY = .97f;
    public float explosionForce = 12000f;
    public float explosionRadius = 12f;
    public float collisionForce = 12000f;

    //cloneFields, Also.
    public virtual void cloneFields(BaseCf srcCf)
    {
        // Copies every field from srcCf. The two texture indices are copied element by element
        // into this record's own array, so records never share one texUvs array, and srcCf.texUvs
        // must hold at least two entries.
        theName = srcCf.theName;
        referName = srcCf.referName;

        texUvs[0] = srcCf.texUvs[0];
        texUvs[1] = srcCf.texUvs[1];
        texIndex = srcCf.texIndex;

        //car for charactors data...
        topSpeed = srcCf.topSpeed;
        lowAccelerate = srcCf.lowAccelerate;
        highAccelerate = srcCf.highAccelerate;
        turnRadiusAtLowSpeed = srcCf.turnRadiusAtLowSpeed;
        turnRadiusAtHighSpeed = srcCf.turnRadiusAtHighSpeed;
        shiftSmoothness = srcCf.shiftSmoothness;
        engineBrake = srcCf.engineBrake;
        breakFactor = srcCf.breakFactor;
        tractionControl = srcCf.tractionControl;
        driftControl = srcCf.driftControl;
        grassSlowDampingRateY = srcCf.grassSlowDampingRateY;
        explosionForce = srcCf.explosionForce;
        explosionRadius = srcCf.explosionRadius;
        collisionForce = srcCf.collisionForce;
    }
}

/// <summary>
/// 车轮配置类型，车轮有不同的组装参数，还有对应的Collider，用于碰撞停靠在地表，还需要有 velocityFactor ，在轮胎停靠到地面上以后，使用这个系数。
/// </summary>
[System.Serializable]
public class WheelCf : BaseCf
{
    public Vector3 anchor = Vector3.zero;
    public Vector3 axle = Vector3.zero;
    public Vector3 rayDirection = Vector3.zero;
    public Vector3 forceOffset = Vector3.zero;
    public float wheelWidthRatio = 1f;
    //描述了一个车轮的属性
    public float frontWidth = 1;
    public float frontDiameter = 1;
    public float frontDistance = 2;
    public float rearWidth = 1;
    public float rearDiameter = 1;
    public float rearDistance = 2;
    public string wheelBaseName = "None";
    public bool hasAxises = true;

    public WheelCf()
    {
    }

    /// <summary>
    /// Copies the base fields first, then the wheel fields. srcCf must really be a WheelCf: the
    /// as-cast gives null otherwise, and the first field read would throw. The Vector3 values are
    /// structs and are copied by value.
    /// </summary>
    public override void cloneFields(BaseCf srcCf)
    {
        WheelCf tCf = null;

        base.cloneFields(srcCf);

        tCf = srcCf as WheelCf;

        anchor = tCf.anchor;
        axle = tCf.axle;
        rayDirection = tCf.rayDirection;
        forceOffset = tCf.forceOffset;
        wheelWidthRatio = tCf.wheelWidthRatio;
        frontWidth = tCf.frontWidth;
        frontDiameter = tCf.frontDiameter;
        frontDistance = tCf.frontDistance;
        rearWidth = tCf.rearWidth;
        rearDiameter = tCf.rearDiameter;
        rearDistance = tCf.rearDistance;
        wheelBaseName = tCf.wheelBaseName;
        hasAxises = tCf.hasAxises;
    }
}

/// <summary>
/// 赛车配置类型
/// </summary>
[System.Serializable]
public class CarCf : BaseCf
{
    public float maxSteerAngle = 17.0f;
    public Vector3 centerOfMass = Vector3.zero;
    public float downForce = 20.0f;
    //carBody 属性,描述车身模型的属性
    public Vector3 carBodyPos = Vector3.zero;

    public CarCf()
    {
    }

    /// <summary>
    /// Same pattern as the wheel override: base fields first, then the car-only fields from a
    /// source that must be a CarCf.
    /// </summary>
    public override void cloneFields(BaseCf srcCf)
    {
        CarCf tCf = null;

        base.cloneFields(srcCf);

        tCf = srcCf as CarCf;

        maxSteerAngle = tCf.maxSteerAngle;
        centerOfMass = tCf.centerOfMass;
        downForce = tCf.downForce;
        carBodyPos = tCf.carBodyPos;
    }
}

/// <summary>
/// 车手角色的配置模型
/// </summary>
[System.Serializable]
public class RoleCf : BaseCf
{
    public Vector3 rolePos = Vector3.zero;

    public RoleCf()
    {
    }

    /// <summary>
    /// Base fields, then rolePos; the source must be a RoleCf.
    /// </summary>
    public override void cloneFields(BaseCf srcCf)
    {
        RoleCf tCf = null;

        base.cloneFields(srcCf);

        tCf = srcCf as RoleCf;

        rolePos = tCf.rolePos;
    }
}

/// <summary>
/// 滑翼配置比较简单，只有各自的位置参数
/// </summary>
[System.Serializable]
public class GliderCf : BaseCf
{
    public Vector3 gliderPos = Vector3.zero;

    public GliderCf()
    {
    }

    /// <summary>
    /// Base fields, then gliderPos; the source must be a GliderCf.
    /// </summary>
    public override void cloneFields(BaseCf srcCf)
    {
        GliderCf tCf = null;

        base.cloneFields(srcCf);

        tCf = srcCf as GliderCf;

        gliderPos = tCf.gliderPos;
    }
}

/// <summary>
/// 底盘也还是有坐标参数
/// </summary>
[System.Serializable]
public class WheelBaseCf : BaseCf
{
    public Vector3 wheelBasePos = Vector3.zero;
    public Vector3 wheelBaseScale = Vector3.one;

    public WheelBaseCf()
    {
    }

    /// <summary>
    /// Base fields, then position and scale; the source must be a WheelBaseCf.
    /// </summary>
    public override void cloneFields(BaseCf srcCf)
    {
        WheelBaseCf tCf = null;

        base.cloneFields(srcCf);

        tCf = srcCf as WheelBaseCf;

        wheelBasePos = tCf.wheelBasePos;
        wheelBaseScale = tCf.wheelBaseScale;
    }
}

/// <summary>
/// 贴图定义集合。
/// </summary>
[System.Serializable]
public class TextureDefs : BaseCf
{
    /// <summary>
    /// Adds only the texture array; it has no cloneFields override, so copying through
    /// BaseCf.cloneFields leaves textures untouched.
    /// </summary>
    public Texture2D[] textures = null;
}

/// <summary>
/// 赛车配置文件，所有赛车/车轮的配置，存储在这个数据文件.
/// </summary>
public class KartConfig : ScriptableObject
{
    /// <summary>
    /// 版本号
    /// </summary>
    public int version = 5;
    /// <summary>
    /// 车轮配置集合，
    /// </summary>
    public List<WheelCf> ktWheels;
    /// <summary>
    /// 赛车配置集合
    /// </summary>
    public List<CarCf> ktCars;

    /// <summary>
    /// 角色配置集合
    /// </summary>
    public List<RoleCf> ktRoles;

    /// <summary>
    /// 滑翼配置集合
    /// </summary>
    public List<GliderCf> ktGliders;

    /// <summary>
    /// 底盘配置集合
    /// </summary>
    public List<WheelBaseCf> ktWheelBases;

    /// <summary>
    /// 贴图定义集合。
    /// </summary>
    public List<TextureDefs> texDefs;

    public KartConfig()
    {
    }

    public void addWheelConfig(WheelCf wCf)
    {
        // The list is created here on the first add. The get methods don't create it, so they
        // expect a list that was serialized with the asset or made by an earlier add.
        if(ktWheels == null)
        {
            ktWheels = new List<WheelCf>();
        }
        addConfig(ktWheels, wCf);
    }

    public WheelCf getWheelConfig(string theName, string referName)
    {
        return getConfig(ktWheels, theName, referName);
    }

    public void addCarConfig(CarCf cCf)
    {
        if(ktCars == null)
        {
            ktCars = new List<CarCf>();
        }
        addConfig(ktCars, cCf);
    }

    public CarCf getCarConfig(string theName, string referName)
    {
        return getConfig(ktCars, theName, referName);
    }
    
    public void addRoleConfig(RoleCf rCf)
    {
        if(ktRoles == null)
        {
            ktRoles = new List<RoleCf>();
        }
        addConfig(ktRoles, rCf);
    }

    public RoleCf getRoleConfig(string theName, string referName)
    {
        return getConfig(ktRoles, theName, referName);
    }

    public void addGliderConfig(GliderCf gCf)
    {
        if(ktGliders == null)
        {
            ktGliders = new List<GliderCf>();
        }
        addConfig(ktGliders, gCf);
    }

    public GliderCf getGliderConfig(string theName, string referName)
    {
        return getConfig(ktGliders, theName, referName);
    }

    public void addWheelBaseConfig(WheelBaseCf wbCf)
    {
        if(ktWheelBases == null)
        {
            ktWheelBases = new List<WheelBaseCf>();
        }
        addConfig(ktWheelBases, wbCf);
    }

    public WheelBaseCf getWheelBaseConfig(string theName, string referName)
    {
        return getConfig(ktWheelBases, theName, referName);
    }
    
    /// <summary>
    /// 取限定的贴图组。
    /// </summary>
    /// <param name="theName"></param>
    /// <returns></returns>
    public TextureDefs getTextureDefs(string theName)
    {
        // Texture sets are looked up with one name used for both keys, so a set matches only when
        // its theName and referName both equal the given name.
        return getConfig(texDefs, theName, theName);
    }
        
    // 配置文件的增删改查...
    private void addConfig<T>(List<T> srcArr, T aCf) where T: BaseCf, new()
    {
        T theCf = null;

        // Upsert: an entry with the same theName and referName is overwritten in place, which
        // keeps its position in the list and any references to it.
        theCf = getConfig<T>(srcArr, aCf);
        if(theCf != null)
        {
            theCf.cloneFields(aCf);
            return;
        }

        // Otherwise a new T receives a copy, so later changes to aCf don't reach the stored
        // record; the new() constraint is what allows this construction.
        theCf = new T();
        theCf.cloneFields(aCf);
        srcArr.Add(theCf);
    }

    private T getConfig<T>(List<T> srcArr, T fCf) where T : BaseCf
    {
        return getConfig(srcArr, fCf.theName, fCf.referName);
    }

    /// <summary>
    /// Linear search comparing both names with string.Equals, which is ordinal and case-sensitive.
    /// It returns the first match, or null if there is none. Each stored record's theName must be
    /// non-null, since Equals is called on it.
    /// </summary>
    private T getConfig<T>(List<T> srcArr, string theName, string referName) where T : BaseCf
    {
        foreach (var cf in srcArr)
        {
            if (cf.theName.Equals(theName) && cf.referName.Equals(referName))
            {
                return cf;
            }
        }

        return null;
    }
}
