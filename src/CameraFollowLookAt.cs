/*
 * Turns the camera toward the kart's look-at point without moving it: Move eases the rotation with
 * Slerp, while MoveImmediately sets it outright.
 */
using UnityEngine;

public class CameraFollowLookAt : ScriptableObject
{
	public float m_LookAtRotationDump = 5.0f;
}

public class CameraFollowLookAtRun : ICameraFollow
{
	private CameraFollowLookAt  mAttr;
	private CameraController    mController;
	private KartVisual          mKartVisual;

	public void Init(CameraController controller)
	{
		mAttr = Items.sItemAttr.m_CameraFollowLookAt;
		mController = controller;
		SetTarget(mController.target);
	}

	public void SetTarget(KartControl target)
	{
		// This needs a non-null target, because GetComponent is called on it directly.
		mKartVisual=target.GetComponent<KartVisual>();
	}

	public void Move()
	{
		Transform mTransform = mController.mTransform;

		//Rotation
		Quaternion targetRotation = Quaternion.LookRotation(mKartVisual.GetConstantLookAtPosition() - mTransform.position, mTransform.up);
		// The Slerp factor is deltaTime times the dump, so at 60 fps with dump 5 each frame covers
		// about 8% of the remaining angle.
		mTransform.rotation = Quaternion.Slerp(mTransform.rotation, targetRotation, Time.deltaTime * mAttr.m_LookAtRotationDump);
	}

	public void MoveImmediately()
	{
		Transform mTransform = mController.mTransform;
		// Rotation:Always Looking at the kart
		mTransform.rotation = Quaternion.LookRotation(mKartVisual.GetConstantLookAtPosition() - mTransform.position, mTransform.up);
	}
}
