/*
 * Pulls matching bodies toward this object's origin, or toward one of its local axis lines, with a
 * strength that can fall off with distance. On each enabled trigger event, the body's position is
 * taken into local space, reduced according to m_Direct, and turned back into a world-space force.
 */
using UnityEngine;

public class ConstantTractionField : TriggerBase
{
	/// <summary>
	/// Constant uses m_TractionFactor as the force, Inverse divides it by the distance, and
	/// InverseQuadratic divides it by the squared distance.
	/// </summary>
	public enum TractionRule
	{
		Constant,
		Inverse,
		InverseQuadratic,
	}
	/// <summary>
	/// X, Y or Z drops that local coordinate, so the pull is toward that axis line; Center pulls
	/// toward the origin.
	/// </summary>
	public enum DirectPoint
	{
		X,
		Y,
		Z,
		Center,
	}

	public ForceMode m_ForceMode = ForceMode.Acceleration;
	public float m_TractionFactor;
	public TractionRule m_Rule = TractionRule.Inverse;
	public DirectPoint m_Direct = DirectPoint.Center;

	private Transform mTransform;
	
	void Start()
	{
		mTransform = this.transform;
	}

	void OnTriggerEnter(Collider other)
	{
		if (m_TriggerEnter)
		{
			this.TriggerIt(other.attachedRigidbody);		
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		if (m_TriggerExit)
		{
			this.TriggerIt(other.attachedRigidbody);		
		}
	}
	
	void OnTriggerStay(Collider other)
	{
		if (m_TriggerStay)
		{
			this.TriggerIt(other.attachedRigidbody);		
		}
	}

	void TriggerIt(Rigidbody r)
	{
		if (r.tag == m_TagMask && m_TractionFactor != 0)
		{
			Vector3 pos = this.mTransform.InverseTransformPoint(r.transform.position);
			
			switch (this.m_Direct)
			{
				case DirectPoint.X:
					pos.x = 0;
					break;
				
				case DirectPoint.Y:
					pos.y = 0;
					break;
				
				case DirectPoint.Z:
					pos.z = 0;
					break;
			}
			// A body exactly at the origin, or on the axis line, has no direction to pull along, so
			// it is skipped.
			if (pos == Vector3.zero)
			{
				return;
			}

			float dis = 1;
			switch (this.m_Rule)
			{
				case TractionRule.Inverse:
					dis = pos.magnitude;
					break;
				
				case TractionRule.InverseQuadratic:
					dis = pos.sqrMagnitude;
					break;
			}
			
			pos.Normalize();
			// The minus sign points the force back toward the origin when the factor is positive.
			// For example, factor 10 at distance 2 under Inverse gives a pull of 5.
			pos = pos * -this.m_TractionFactor / dis;

			r.AddForce(mTransform.TransformDirection(pos), m_ForceMode);		
		}
	}
}
