using System;
using UnityEngine;


[Serializable]
public class PrefabRefer
    {
        public String name = string.Empty;
        public int price = 0;
        public String spriteName = string.Empty;
        public Transform prefab = null;
    }
    
    [Serializable]
    public class PrefabReferEx:PrefabRefer
    {
        public float power = 1160000;
        public float maxSpeed = 25;
        public float steer = 55;
        
        
    }
    /// <summary>
    /// 组成一个卡丁车的各种组件
    /// </summary>
    public class KartComponents:ScriptableObject
    {
        public PrefabReferEx[] referWheels;
        public PrefabReferEx[] referKarts;
        public PrefabRefer[] referRoles;
        public PrefabReferEx[] referGliders;
        public PrefabRefer[] referWheelBases;
        public Transform[] prefabWheelAxises;
        public GameObject kartSkeleton = null;
        public GameObject aiKartSkeleton = null;
        public UIRoleIconController roleIcon;
        //三角形均分值
        public float avgPower = 1160f;
        public float avgMaxSpeed = 25f;
        public float avgSteer = 55f;
        
        /// <summary>
        /// The match is by reference, not by name, so only an element of referRoles itself returns
        /// an index. Anything else returns -1.
        /// </summary>
        public int getRoleIndex(PrefabRefer rRefer)
        {
            int i = 0;
            for (i = 0; i < referRoles.Length; i++)
            {
                if (rRefer == referRoles[i])
                {
                    return i;
                }
            }
            return -1;
        }
        
    }
    
    [System.Serializable]
    public class BaseCf
    {
        public String theName = string.Empty;
        public String referName = string.Empty;

        /// <summary>
        /// Subclasses override this to copy their own fields and call the base to copy the names.
        /// </summary>
        public virtual void cloneFields(BaseCf srcCf)
        {
            theName = srcCf.theName;
            referName = srcCf.referName;
        }
    }

    [System.Serializable]
    public class WheelCf:BaseCf
    {//描述了一个车轮的属性
        public float frontWidth = 1;
        public float frontDiameter = 1;
        public float frontDistance = 2;
        public float rearWidth = 1;
        public float rearDiameter = 1;
        public float rearDistance = 2;
        public String wheelBaseName = "None";
        public bool hasAxises = true;
        public override void cloneFields(BaseCf srcCf)
        {
            base.cloneFields(srcCf);
            // The as-cast gives null for a source of another type, and the next line would then
            // throw, so the source must be a WheelCf.
            WheelCf cast_src = srcCf as WheelCf;
            frontWidth = cast_src.frontWidth;
            frontDiameter = cast_src.frontDiameter;
            frontDistance = cast_src.frontDistance;
            rearWidth = cast_src.rearWidth;
            rearDiameter = cast_src.rearDiameter;
            rearDistance = cast_src.rearDistance;
            wheelBaseName = cast_src.wheelBaseName;
            hasAxises = cast_src.hasAxises;
        }
    }

  [System.Serializable]
    public class CarCf:BaseCf
    {
        //carBody 属性,描述车身模型的属性
        public Vector3 carBodyPos = Vector3.zero;
    
        public override void cloneFields(BaseCf srcCf)
        {
            base.cloneFields(srcCf);
            // The source must be a CarCf, or the cast gives null and the next line throws.
            CarCf cast_srcCf = srcCf as CarCf;
            carBodyPos = cast_srcCf.carBodyPos;
        }
    }
