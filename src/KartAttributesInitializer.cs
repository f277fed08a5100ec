/*
 * Turns kart stats into KartControl tuning values. Player karts start from the KartComponents
 * averages in AssetsHelper and add the car, wheel and glider parts of a KartChart; AI karts take
 * their values straight from AIAttributes. Both paths set max speed, the steer family and the
 * power family on the kart's KartControl, and AI karts use wider drift and air steer constants.
 */
using System;
using UnityEngine;

/// Depends on:
///		AssetsHelper
public class KartAttributesInitializer 
{
	#region construction

	#endregion

	#region methods

	public static void Do(UnityEngine.GameObject kart, KartChart chart)
	{
		KartComponents kc = AssetsHelper.Instance.KtComponents;
		// Each stat is the average plus the three part offsets, so parts that sum to zero leave
		// the kart at the average.
		Do(
			kart,
			(kc.avgPower    + chart.car.power    + chart.wheel.power    + chart.glider.power   ), 
			(kc.avgMaxSpeed + chart.car.maxSpeed + chart.wheel.maxSpeed + chart.glider.maxSpeed), 
			(kc.avgSteer    + chart.car.steer    + chart.wheel.steer    + chart.glider.steer   )
		);
	}

	private const float kDriftMaxSteerDelta = 60.0f; // From perform
	private const float kAirSteerFactor = 0.363f; // From KartControl
	private const float kMinAirSteerFactor = 15.0f; // From KartControl

	public static void Do(
		UnityEngine.GameObject kart, 
		float                  power, 
		float                  maxSpeed, 
		float                  steer)
	{
		KartControl      kartControl = kart.GetComponent<KartControl>();

		kartControl.PermanentlyModifyMaxForwardSpeed(maxSpeed);

		kartControl.m_Steer          = steer;
		kartControl.m_DriftMinSteer  = steer;
		kartControl.m_DriftMaxSteer  = steer + kDriftMaxSteerDelta;
		// Air steer is a fraction of steer with a floor: steer 30 gives 10.89, which is raised to
		// 15, while steer 100 gives 36.3.
		kartControl.m_AirSteer       = Mathf.Max(kAirSteerFactor * steer, kMinAirSteerFactor);
			
		// Power is scaled by 1000, and the same value goes to forward, drift and back power.
		float pw              = power * 1000.0f;
		kartControl.m_Power       = pw;
		kartControl.m_DriftPower  = pw;
		kartControl.m_BackPower   = pw;
	}

	private const float kDriftMaxSteerDeltaAI = 260; // From perform
	private const float kAirSteerFactorAI = 1.0f; // From KartControl
	private const float kMinAirSteerFactorAI = 55.0f; // From KartControl

	public static void DoAI(
		UnityEngine.GameObject kart, 
		AIAttributes attr)
	{
		KartControl kartControl = kart.GetComponent<KartControl>();

		kartControl.PermanentlyModifyMaxForwardSpeed(attr.maxSpeed);
		
		kartControl.m_Steer = attr.steer;
		kartControl.m_DriftMinSteer = attr.steer;
		kartControl.m_DriftMaxSteer = attr.steer + kDriftMaxSteerDeltaAI;
		// With a factor of 1 the AI air steer equals steer, but it is never below 55.
		kartControl.m_AirSteer = Mathf.Max(kAirSteerFactorAI * attr.steer, kMinAirSteerFactorAI);

		float pw = attr.power * 1000.0f;
		kartControl.m_Power = pw;
		kartControl.m_DriftPower = pw;
		kartControl.m_BackPower = pw;
	}

	public static int RandomAIAttributesComparer(AIAttributes aiAttr1, AIAttributes aiAttr2)
	{
		// Returns 1 or -1 by coin flip and never 0, so the result ignores both arguments.
		return UnityEngine.Random.value > 0.5f ? 1 : -1;
	}

	#endregion
}
