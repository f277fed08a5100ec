/*
 * Places every kart on a starting grid behind this transform, taking them from the last entry in
 * the Karts list to the first, m_CountPerLine per row, each facing the transform's rotation.
 */
using UnityEngine;
using System.Collections.Generic;

public class StartLine : MonoBehaviour 
{
	public enum XMode
	{
		CenterLeftRight, CenterRightLeft, LeftToRight, RightToLeft
	}

	public enum ZMode
	{
		PerEach, PerLine
	}

	public XMode m_XMode;
	public float m_XInterval = 1.5f;
	public float m_ZInterval = 2.0f;
	public int   m_CountPerLine = 5;
	public ZMode m_ZMode = ZMode.PerLine;

	public void Arrange()
	{
		Transform transform = base.transform;
		Quaternion rotation = transform.rotation;
		int block = 0;
		float offsetX, signX;
		switch (m_XMode)
		{
		case XMode.CenterLeftRight:
			// Center modes fill outward from the middle, alternating sides; an even row count
			// starts half an interval off center.
			offsetX = m_CountPerLine % 2 == 0 ? +0.5f * m_XInterval : 0.0f;
			signX = -1.0f; break;
		case XMode.CenterRightLeft:
			offsetX = m_CountPerLine % 2 == 0 ? -0.5f * m_XInterval : 0.0f;
			signX = +1.0f; break;
		case XMode.LeftToRight:
			offsetX = -0.5f * (m_CountPerLine - 1) * m_XInterval;
			signX = +1.0f; break;
		case XMode.RightToLeft:
			offsetX = +0.5f * (m_CountPerLine - 1) * m_XInterval;
			signX = -1.0f; break;
		default:
			offsetX = 0.0f;
			signX = +1.0f; break;
		}
		// The first row sits one m_ZInterval behind the line.
		Vector3 localPosition = new Vector3(offsetX, 0.0f, -m_ZInterval);
		List<NSRouteController> karts = KartGameManager.sInstance.Karts;
		int countKart = karts.Count;
		for (int i = countKart - 1; i >= 0; i--)
		{
			NSRouteController kart = karts[i];
			Transform kartTransform = kart.transform;
			kartTransform.position = transform.localToWorldMatrix.MultiplyPoint3x4(localPosition);
			kartTransform.rotation = rotation;
			block = block + 1;
			if ((block == m_CountPerLine))
			{
				block = 0;
				localPosition.x = offsetX;
				localPosition.z -= m_ZInterval;
				switch (m_XMode)
				{
				case XMode.CenterLeftRight:
					signX = -1.0f; break;
				case XMode.CenterRightLeft:
					signX = +1.0f; break;
				}
			}
			else
			{
				switch (m_XMode)
				{
				case XMode.CenterLeftRight:
				case XMode.CenterRightLeft:
					// Steps grow by block and flip side: with 5 per row and CenterLeftRight, the
					// row is at 0, -1, +1, -2 and +2 intervals.
					localPosition.x += block * signX * m_XInterval;
					signX = -signX;
					break;
				case XMode.LeftToRight:
				case XMode.RightToLeft:
					localPosition.x += signX * m_XInterval;
					break;
				}

				// PerEach also moves every kart after the first in a row a further interval back.
				if (m_ZMode == ZMode.PerEach)
					localPosition.z -= m_ZInterval;
			}
		}
	}
}
