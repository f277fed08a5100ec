/*
 * Moves a camera toward a kart using tuning values from a CameraFollowCommon asset. Init reads the
 * asset from Items.sItemAttr, computes the minimum camera distance and takes the controller's
 * current target. Each frame, Move swings the camera-to-kart vector toward the configured offset
 * at rates from curves keyed by the kart's vertical speed and current distance. It then aims the
 * camera at the kart and eases the field of view, while MoveImmediately snaps to the offset.
 */
using UnityEngine;

/// <summary>
///Camera follow the target.
/// 21:9
/// </summary> 
public class CameraFollowCommon : ScriptableObject
{
	public float m_Distance;
	public float m_Height;

	// The useful parameters 
	public AnimationCurve m_PositionDumpCurve;
	public AnimationCurve m_RotationDumpCurve;
	public AnimationCurve m_DistanceDumpCurve;
	public AnimationCurve m_FovBySpeedCurve;

	public float m_FovDump;
}

//Run
public class CameraFollowCommonRun : ICameraFollow
{
	protected CameraFollowCommon  mAttr;
	protected CameraController    mController;
	protected KartControl         mKartControl;
	protected KartVisual          mKartVisual;
	protected Transform           mTargetTransform;
	protected float 			  mMinDistance;

	public virtual void Init(CameraController controller)
	{
		mAttr = Items.sItemAttr.m_CameraFollowCommon;
		mController = controller;
		// This is the length of the full offset vector: with distance 4 and height 3 it is 5, and
		// Move never lets the camera come closer than this.
		mMinDistance = Mathf.Sqrt(mAttr.m_Distance * mAttr.m_Distance + mAttr.m_Height * mAttr.m_Height);
		SetTarget(mController.target);
	}

	public void SetTarget(KartControl target)
	{
		// A null target is ignored, so the previous kart stays followed.
		if (target != null)
		{
			mKartControl = target;
			mKartVisual=target.GetComponent<KartVisual>();
			mTargetTransform = target.transform;
		}
	}

	public void MoveImmediately()
	{
		// The forward direction is scaled horizontally by the distance and its y is replaced by
		// the height, so forward (0,0,1), distance 4 and height 3 give (0,3,4).
		Vector3 posOffset = mTargetTransform.forward;
		posOffset.x *= mAttr.m_Distance;
		posOffset.z *= mAttr.m_Distance;
		
		posOffset.y = mAttr.m_Height;
		
		Vector3 kartPosition = mKartVisual.GetConstantLookAtPosition();
		Vector3 newPosition = kartPosition + posOffset;
		
		mController.mTransform.position = newPosition;
		mController.mTransform.rotation = Quaternion.LookRotation(kartPosition - newPosition, Vector3.up);
	}

	/// <summary>
	/// RotateTowards turns the current camera-to-look-point vector toward the desired offset by at
	/// most dt times the rotation curve value in radians. It changes the vector's length by at most
	/// dt times the sum of the position and distance curve values, so the camera swings and closes
	/// in gradually. The FOV then moves a fraction m_FovDump times dt toward the speed curve's
	/// value.
	/// </summary>
	public void Move()
	{
		float dt = Time.deltaTime;

		// 车的前方偏移
		Vector3 kineforward = mKartControl.getKineticsForward;
		
		kineforward.x *= mAttr.m_Distance;
		kineforward.z *= mAttr.m_Distance;
		kineforward.y = mAttr.m_Height;

		// 车的注视点位置
		Vector3 worldLookPosition = mKartVisual.GetConstantLookAtPosition();

		// 相机-车的方向
		Vector3 targetdirection = mController.mTransform.position - worldLookPosition;

		// 相机-车的方向与偏移量(向量方向的长度)
		float moveDistance = (targetdirection - kineforward).magnitude;

		// 车的垂直速度-.
		float vertical = mKartControl.getVerticalSpeed;
		
		// 方向行为曲线取值(车的转速对于摄像机方向的施加)
		float t_directionvaluedump = mAttr.m_RotationDumpCurve.Evaluate(vertical);
		// 位置行为曲线取值(车的速度对于摄像机位置的施加)
		float t_positionvaluedump = mAttr.m_PositionDumpCurve.Evaluate(vertical);
		// 相机-车,距离带来的位移(方式是弹性阻尼)
		float t_distancedump = mAttr.m_DistanceDumpCurve.Evaluate(moveDistance);
		
		
		// 绕Y轴，面向位移
		Vector3 newTargetDir = Vector3.RotateTowards(targetdirection, kineforward, dt * t_directionvaluedump, dt * (t_positionvaluedump + t_distancedump));
		// bu neng ju li tai jin. fang zhi zi dong zhuan dong.
		if (newTargetDir.magnitude < mMinDistance)
		    newTargetDir = newTargetDir.normalized * mMinDistance;
		
		// 进行位置拾取
		Vector3 pickPosition = newTargetDir + worldLookPosition;
		
		// For Debug.
		Debug.DrawLine(kineforward + worldLookPosition, pickPosition, Color.magenta, 1.0f);
		
		//Positon
		mController.mTransform.position = pickPosition;
		//Rotation
		mController.mTransform.rotation = Quaternion.LookRotation(worldLookPosition - pickPosition, Vector3.up);
		//Fov ,tiao zheng shi jian jue ding fa wai you li li bu shuo
		mController.m_Camera.fov = Mathf.Lerp(mController.m_Camera.fov, mAttr.m_FovBySpeedCurve.Evaluate(vertical), mAttr.m_FovDump * dt);
	}
}
