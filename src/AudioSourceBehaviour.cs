using UnityEngine;

/// <summary>
/// 音源对应逻辑脚本
/// </summary>
public class AudioSourceBehaviour : MonoBehaviour
{
	/// <summary>
	/// 音源
	/// </summary>
	public AudioSource	m_Source;

	/// <summary>
	/// 音源对应的Transform句柄
	/// </summary>
	public Transform	m_Transform;

	/// <summary>
	/// LOD音量相对缩放
	/// </summary>
	public float		m_VolumeScale;
	/// <summary>
	/// The pool deactivates this object on recycle and reactivates it on reuse.
	/// </summary>
	public GameObject	m_PubGameObject;
}
