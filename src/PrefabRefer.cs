/*
 * Serializable descriptions of the selectable kart parts, each pairing a prefab with a name, price
 * and sprite, plus a ScriptableObject asset that lists them.
 */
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
        /// Finds a role by reference identity, not by matching fields, and returns -1 when it is
        /// not in referRoles.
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
