/*
 * Keeps the camera at a fixed offset in the kart's local space. Each frame it eases position with
 * Lerp and rotation with Slerp, while MoveImmediately snaps to both.
 */
using UnityEngine;

/// <summary>
///Camera follow the target.
/// 21:9
/// </summary> 
public class CameraFollowSmooth : ScriptableObject
{
	public Vector3 m_RotationOffset;
	public Vector3 m_PositionOffset;
	public float m_PositionLerpDump = 8.0f;
	public float m_RotationLerpDump = 8.0f;
}

public class CameraFollowSmoothRun : ICameraFollow
{
	private CameraFollowSmooth  mAttr;
	private CameraController    mController;
	private KartVisual          mKartVisual;
	private Transform           mTargetTransform;

	public void Init(CameraController controller)
	{
		mAttr = Items.sItemAttr.m_CameraFollowSmooth;
		mController = controller;
		SetTarget(mController.target);
	}

	public void SetTarget(KartControl target)
	{
		mTargetTransform = target.transform;
		mKartVisual=target.GetComponent<KartVisual>();
	}

	public void Move()
	{
		float dt=Time.deltaTime;
		Transform mTransform = mController.mTransform;

		//Position
		Vector3 targetPosition = mTargetTransform.TransformPoint(mAttr.m_PositionOffset);
		// The factor is dt times m_PositionLerpDump, so at 60 fps with 8 it is about 0.13 and
		// closes roughly 13% of the gap per frame. Lerp clamps the factor to 1, so frames longer
		// than 1/8 s snap the camera to the target.
		mTransform.position = Vector3.Lerp(mTransform.position, targetPosition, dt * mAttr.m_PositionLerpDump);
		
		//Rotation
		Quaternion targetRotation = mTargetTransform.rotation * Quaternion.Euler(mAttr.m_RotationOffset);
		mTransform.rotation = Quaternion.Slerp(mTransform.rotation, targetRotation, dt * mAttr.m_RotationLerpDump);
		
		// Sets the emission to 50 on every frame, which relies on the controller having found an
		// AccelerationLineEffect in Awake.
		mController.mAccelerationLineEffect.SetEmission(50);
	}

	public void MoveImmediately()
	{
		Transform mTransform = mController.mTransform;
		mTransform.position = mTargetTransform.TransformPoint(mAttr.m_PositionOffset);
		mTransform.rotation = mTargetTransform.rotation * Quaternion.Euler(mAttr.m_RotationOffset);
	}
}
