/*
 * Stores cable loop points in local space for TelpherMove to follow.
 */
using UnityEngine;

public class TelpherCable : MonoBehaviour 
{
	public Vector3[] m_Points;
}
