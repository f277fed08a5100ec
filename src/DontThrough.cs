using UnityEngine;

/// <summary>
/// Keeps a fast kart from passing through what lies between its last and its current position:
/// when the line between them hits the masked layers, the kart is put back at the hit point.
/// </summary>
public class DontThrough : KartMonoBehaviour
{
	public int m_LayerMask = 1 << 9;
	public float m_SkinWidth = 0.1f;
	private Vector3 mLastPosition;

	protected override void Awake()
	{
		base.Awake();
		mEventDispatcher.evtAfterResetPosition += AfterResetPosition;
	}

	void OnDestroy()
	{
		mEventDispatcher.evtAfterResetPosition -= AfterResetPosition;
	}

	void OnEnable()
	{
		AfterResetPosition();
	}

	void FixedUpdate()
	{
		Vector3 pos = rigidbody.position;
		RaycastHit hit;
		if (Physics.Linecast(mLastPosition, pos, out hit, m_LayerMask))
		{
			pos = hit.point + hit.normal * m_SkinWidth;
			rigidbody.position = pos;
		}
		mLastPosition = pos;
	}

	/// <summary>
	/// The kart was moved on purpose: the old position is forgotten.
	/// </summary>
	void AfterResetPosition()
	{
		mLastPosition = rigidbody.position;
	}
}
