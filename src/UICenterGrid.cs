/*
 * Places child transforms in a grid centred on this object, in edit mode as well. Items run along
 * one axis, and after maxPerLine items a new line starts one cell further down for horizontal or
 * right for vertical. Reposition runs at Start. If it is requested before Start, it is deferred to
 * the next Update through repositionNow. After each layout it refreshes the scrollbars of a parent
 * UIDraggablePanel when there is one.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Simple script that lets you auto-position your child objects into perfect center nicely.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Center Grid")]
[ExecuteInEditMode]
public class UICenterGrid : MonoBehaviour
{
	public enum Arrangement
	{
		Horizontal,
		Vertical,
	}
	
	public Arrangement arrangement = Arrangement.Horizontal;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool hideInactive = true;
	public int maxPerLine = 0;
	public bool repositionNow = false;
	public bool sorted = false;
	
	bool mStarted = false;
	
	/// <summary>
	/// Find all children and reposition them.
	/// </summary>
	
	void Start()
	{
		mStarted = true;
		Reposition();
	}
	
	void Update()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}
	
	
	public static int SortByName (Transform a, Transform b) { return string.Compare(a.name, b.name); }
	
	public void Reposition(){
		// Before Start the request is only recorded, and Update performs it once the component has
		// started.
		if (!mStarted)
		{
			repositionNow = true;
			return;
		}
		
		Transform mTrans = transform;
		int mChildCount = mTrans.childCount;
		List<Transform> childs = new List<Transform>();
		for (int i = 0; i < mChildCount; i++)
		{
			Transform t = mTrans.GetChild(i);
			// With hideInactive off, inactive children are also placed and counted in the
			// centring.
			if (t && (!hideInactive || NGUITools.GetActive(t.gameObject)))
				childs.Add(t);
		}
		
		int tPerLine	= 0;
		// Items on a line: the children placed, at most maxPerLine.
		int tLineCount	= (maxPerLine > 0 && maxPerLine < childs.Count) ? maxPerLine : childs.Count;
		// Worked example, horizontal layout with 3 children placed and cellWidth 200: rowsClamp
		// starts at -1, so x = -200, 0, 200.
		float rowsClamp	= -(tLineCount -1) / 2f;
		// Counts completed lines; each new line is offset by one cell on the cross axis.
		float colsClamp	= 0;
		// The sorted path places the collected list after ordering it by name. The unsorted path
		// below walks the hierarchy directly.
		if (sorted){
			childs.Sort(SortByName);
			
			for (int i = 0, imax = childs.Count; i < imax; i++)
			{
				Transform ite	= childs[i];
				if (!NGUITools.GetActive(ite.gameObject) && hideInactive){
					continue;
				}
				
				float z = ite.localPosition.z;
				ite.localPosition = (arrangement == Arrangement.Horizontal) ?
					new Vector3(cellWidth*rowsClamp, -cellHeight*colsClamp, z) :
					new Vector3(cellWidth*colsClamp, -cellHeight*rowsClamp, z);
				
				// After maxPerLine items the line index advances and the position returns to the
				// line's start. For example, maxPerLine 2, three children and cellWidth 200 give x
				// -100 and 100, then -100 on the second line. With maxPerLine 0 everything stays
				// on one line.
				if (++tPerLine >= maxPerLine && maxPerLine > 0)
				{
					tPerLine	= 0;
					rowsClamp	= -(tLineCount -1) / 2f;
					colsClamp++;
				}
				else{
					rowsClamp++;
				}
			} // end of for
		}
		else{
			// Walks children in hierarchy order, so it repeats the activity filter that the
			// collection loop applied.
			for (int i = 0; i < mChildCount; i++)
			{
				Transform ite	= mTrans.GetChild(i);
				if (!NGUITools.GetActive(ite.gameObject) && hideInactive){
					continue;
				}
				
				float z = ite.localPosition.z;
				ite.localPosition = (arrangement == Arrangement.Horizontal) ?
					new Vector3(cellWidth*rowsClamp, -cellHeight*colsClamp, z) :
					new Vector3(cellWidth*colsClamp, -cellHeight*rowsClamp, z);
				
				if (++tPerLine >= maxPerLine && maxPerLine > 0)
				{
					tPerLine	= 0;
					rowsClamp	= -(tLineCount -1) / 2f;
					colsClamp++;
				}
				else{
					rowsClamp++;
				}
			} // end of for
		}
		
		// Lets a parent draggable panel, if any, update its scrollbars for the moved children.
		UIDraggablePanel drag = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
		if (drag != null) drag.UpdateScrollbars(true);
	}
}
