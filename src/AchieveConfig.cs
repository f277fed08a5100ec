/*
 * Stores per-achievement settings in an asset; getRef scans achRefs in order and returns the first
 * entry whose mode matches, or null.
 */
using System;
using UnityEngine;

[Serializable]
public class AchieveRef
{
	public string name;
	public string spriteName;
	public string txtName;
	public string txtInfo;
	public AchievementManager.Achieve_Modes mode=AchievementManager.Achieve_Modes.arcadeMode;
	public int rewardGold=100;
}

public class AchieveConfig: ScriptableObject 
{
	public UIAchievementDialog prefabAchievement;
	public AchieveRef[] achRefs;
	
	public AchieveRef getRef(AchievementManager.Achieve_Modes mode)
	{
		foreach(AchieveRef ref0 in achRefs)
		{
			if (mode == ref0.mode)
			{
				return ref0;
			}
		}
		
		return null;
	}
}
