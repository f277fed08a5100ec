using UnityEngine;

[System.Serializable]
public class WindowRefer
{
    /// <summary>
    /// The name starts empty, and the prefab stays unassigned until it is set on the asset.
    /// </summary>
    public WindowRefer()
    {
        name = string.Empty;
    }

    public Transform prefab;
    public string name;
}

/// <summary>
/// 有限几种特例，重点弹窗 ...
/// </summary>
public class PopupAssets : ScriptableObject
{
    /// <summary>
    /// 怎么玩
    /// </summary>
    public WindowRefer howtoplayRefer;
    /// <summary>
    /// 成就
    /// </summary>
    public WindowRefer achieveRefer;
}
