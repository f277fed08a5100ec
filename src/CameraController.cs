using UnityEngine;

/// <summary>
/// 负责摄像机的跟随.
/// </summary>
[ExecuteInEditMode]
public class CameraController : MonoBehaviour 
{
	public enum TargetType
	{
		P1,P2
	}

	//目标对象
	private KartControl m_Target;
	//摄像机
	public Camera m_Camera;
	//目标类型 P1:玩家1 P2:玩家2
	public TargetType m_TargetType = TargetType.P1;

	[System.NonSerialized]
	public BelowWaterEffect mBelowWaterEffect;
	[System.NonSerialized]
	public AccelerationLineEffect mAccelerationLineEffect;
	//摄像机卡车对象
	[System.NonSerialized]
	public Transform mTransform;
	[System.NonSerialized]
	public Rigidbody mRigidbody;

	//摄像机跟随
	private ICameraFollow m_CameraFollow;

	/// <summary>
	/// Player 2 loses its intro animation and walk check before anything else runs, so only player
	/// 1 reports the end of the camera walk. In edit mode the scene keeps them.
	/// </summary>
	private void Awake()
	{
		// player2 remove Animation & CameraWalkCheck
		if (m_TargetType == TargetType.P2 && Application.isPlaying)
		{
			DestroyComponent<Animation>(this);
			DestroyComponent<CameraWalkCheck>(this);
		}

		mTransform   	= transform;
		mRigidbody     	= rigidbody;
		mAccelerationLineEffect = this.GetComponent<AccelerationLineEffect>();

		// Skipped in edit mode because ExecuteInEditMode also runs Awake outside play, where the
		// audio manager is not expected to exist.
		if (Application.isPlaying)
		{
			AudioManager.sInstance.AddListener(mTransform);
		}
	}
	
	// Update is called once per frame
	private void LateUpdate () 
	{
		if (KartGameManager.sGamePause) return;
		// Nothing moves until both a target and a follower are set; MoveImmediately creates the
		// default follower on demand.
		if (m_Target == null || m_CameraFollow == null) return;
		
		m_CameraFollow.Move();
	}
	
	private void OnDestroy()
	{
		if (Application.isPlaying)
		{
			AudioManager.sInstance.RemoveListener(mTransform);
		}
	}

	/// <summary>
	/// 立即达到跟随状态.
	/// </summary>
	public void MoveImmediately()
	{
		if (m_Target != null)
		{
			if (m_CameraFollow == null)
			{
				// Falls back to the common run follower when none was assigned through the
				// follower property.
				m_CameraFollow = new CameraFollowCommonRun();
				m_CameraFollow.Init(this);
			}
			
			m_CameraFollow.MoveImmediately();
		}
	}

	public void CameraUpdate()
	{

	}

	#region properties

	public KartControl  target
	{
		set
		{
			// Setting the same kart again does nothing, so the follower and water effect are not
			// refreshed twice.
			if (m_Target == value) return;
		
			m_Target = value;
		
			if (m_CameraFollow != null)
				m_CameraFollow.SetTarget(value);

			if (mBelowWaterEffect != null)
				mBelowWaterEffect.Refresh();
		}

		get { return m_Target; }
	}

	public ICameraFollow follower
	{
		set
		{
			// Init runs only when the follower changes, and it picks up the current target itself.
			if (m_CameraFollow == value) return;
			m_CameraFollow = value;
			if (m_CameraFollow != null) m_CameraFollow.Init(this);
		}
		get { return m_CameraFollow; }
	}

	#endregion

	#region Utilities
	//Destroy component,if it is exist.
	private static void DestroyComponent<T>(Component c) where T : Component
	{
		T component = c.GetComponent<T>();
		if (component != null) Destroy(component);
	}

	#endregion
}
