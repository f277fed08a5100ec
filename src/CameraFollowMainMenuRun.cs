/*
 * Follows like CameraFollowCommonRun, but reads its distance, height and curves from the
 * m_CameraFollowMainMenu asset.
 */
using UnityEngine;

public class CameraFollowMainMenuRun : CameraFollowCommonRun 
{
	public override void Init(CameraController controller)
	{
		mAttr = Items.sItemAttr.m_CameraFollowMainMenu;
		mController = controller;
		mMinDistance = Mathf.Sqrt(mAttr.m_Distance * mAttr.m_Distance + mAttr.m_Height * mAttr.m_Height);
		SetTarget(mController.target);
	}
}
