/*
 * Holds a list of name and content text pairs in a ScriptableObject loaded through
 * AssetsHelper.MissionDefs; each pair starts as empty strings rather than null.
 */
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// 简单的结构体，应该也可以编辑到界面。
/// </summary>
[System.Serializable]
public class MissionDefs 
{
	public MissionDefs()
	{
		name = string.Empty;
		content = string.Empty;
	}
	
	public string name;
	public string content;
}

/// <summary>
/// 任务展示文字资源集，直接从界面定义...
/// </summary>
public class MissionAssets : ScriptableObject
{
	public List<MissionDefs> missions = new List<MissionDefs>();

	public MissionAssets()
	{
	}
}
