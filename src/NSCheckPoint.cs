/*
 * Represents one node in the race route graph: a trigger line plus lists of previous and next
 * checkpoints that the AI follows. The line's endpoints are set in local space and converted to
 * world space once in Start, so LineStart and LineEnd reflect the transform at that moment. insert
 * keeps links consistent on both sides, while addPre, addNext, removePre and removeNext edit only
 * this node's own lists.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 检查点
/// </summary>
[ExecuteInEditMode]
public class NSCheckPoint : MonoBehaviour
{
    public enum CP_Type
    {
        Way,     // 主干道
        Branch,  // 分支
        /// <summary>
        /// NSAICar.getNextCheckPoint walks past Helper points rather than targeting them.
        /// </summary>
        Helper   // 辅助捷径，只用于AI
    }

    /// <summary>
    /// 起点
    /// </summary>
    public bool isHead = false;

    /// <summary>
    /// 检查点类型
    /// </summary>
    public CP_Type cpType = CP_Type.Way;

    /// <summary>
    /// 不作为Respawn复位点的检查点。
    /// </summary>
    public bool isUnreal = false;
    public float distance = 0;
    public Transform theTransform = null;

    /// <summary>
    /// 期望当前车车的移动速度，计算好压弯等...
    /// </summary>
    public float speed = 30;

    // 判定范围，在本地坐标中，计算世界坐标，根据theTransform中缓存的坐标，进行必要的转换
    public Vector3 localLineStart = Vector3.zero;
    public Vector3 localLineEnd = Vector3.zero;
    
    public List<NSCheckPoint> preCheckPoints = new List<NSCheckPoint>();
    public List<NSCheckPoint> nextCheckPoints = new List<NSCheckPoint>();

    // 前后连接线，即路径位置线头离地距离.
    public Vector3 preOff = new Vector3(0, 0.2f, 0);

    //判定范围世界坐标...
    private Vector3 mLineStart = Vector3.zero;
    private Vector3 mLineEnd = Vector3.zero;

	void Start()
    {
        // ExecuteInEditMode makes this run in the editor too. The cached world line is not
        // refreshed if the transform moves later.
        theTransform = transform;
        mLineStart = theTransform.TransformPoint(localLineStart);
        mLineEnd = theTransform.TransformPoint(localLineEnd);
    }

    void OnDestroy()
    {
    }

    public Vector3 LineStart
    {
        get
        {
            return mLineStart;
        }
    }

    public Vector3 LineEnd
    {
        get
        {
            return mLineEnd;
        }
    }

    /// <summary>
    /// 增加前面连接的路点.
    /// </summary>
    /// <param name="pre"></param>
    public void addPre(NSCheckPoint pre)
    {
        // Duplicates are ignored. After adding, null entries are pruned, including destroyed
        // checkpoints, which Unity compares equal to null.
        if (preCheckPoints.Contains(pre))
        {
            return;
        }
        preCheckPoints.Add(pre);
        removeEmpties(preCheckPoints);
    }

    /// <summary>
    /// 删除前面连接的路点.
    /// </summary>
    public bool removePre(NSCheckPoint pre)
    {
        // Returns false when pre was not linked.
        return preCheckPoints.Remove(pre);
    }

    /// <summary>
    /// 增加后面关联的路点
    /// </summary>
    /// <param name="next"></param>
    public void addNext(NSCheckPoint next)
    {
        if (nextCheckPoints.Contains(next))
        {
            return;
        }
        nextCheckPoints.Add(next);
        removeEmpties(nextCheckPoints);
    }

    /// <summary>
    /// 移除后面关联的路点
    /// </summary>
    public bool removeNext(NSCheckPoint next)
    {
        return nextCheckPoints.Remove(next);
    }

    /// <summary>
    /// Splices newWt in right after this point. Each old successor now points back to newWt instead
    /// of this point, newWt takes them all as its successors, and this point's only successor
    /// becomes newWt. Any links newWt already had are kept.
    /// </summary>
    public void insert(NSCheckPoint newWt)
    {
        newWt.addPre(this);

        foreach (NSCheckPoint oldNext in nextCheckPoints)
        {
            oldNext.removePre(this);
            oldNext.addPre(newWt);
            newWt.addNext(oldNext);
        }
        nextCheckPoints.Clear();
        addNext(newWt);
    }

    /// <summary>
    /// 从检查点列表中间 remove and 释放 为 null的点.
    /// </summary>
    /// <param name="cps"></param>
    private void removeEmpties(List<NSCheckPoint> cps)
    {
        int i = 0;
        // Iterates backwards so that RemoveAt doesn't shift the entries still waiting to be
        // checked.
        for (i = cps.Count - 1; i >= 0; i--)
        {
            if (null == cps[i])
            {
                cps.RemoveAt(i);
            }
        }
    }
}
