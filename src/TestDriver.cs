/*
 * Drives a kart through a fixed test loop after a two-second start delay: forward for two seconds,
 * turn left for two, drift for five, then straighten and repeat. Each step starts the next one as
 * a new coroutine, so one cycle lasts nine seconds.
 */
using UnityEngine;
using System.Collections;

public class TestDriver : MonoBehaviour
{
	public Transform m_Target;
	public float m_Angle = 5f;
	public float m_DriftAngle = 90f;
	
	private KartControl mControl;
	private Transform mTransform;
	
	IEnumerator Start()
	{
		mControl = GetComponent<KartControl>();
		
		yield return new WaitForSeconds(2);
		
		StartCoroutine(Goforward());
	}

	IEnumerator Goforward() 
	{
		mControl.GoForward();
		
		yield return new WaitForSeconds(2);	
		
		StartCoroutine(TurnLeft());
		
		yield break;
	}

	IEnumerator TurnLeft() 
	{
		mControl.TurnLeft();
		
		yield return new WaitForSeconds(2);
		
		StartCoroutine(BeginDrift());
		
		yield break;
	}
	
	IEnumerator BeginDrift()
	{
		mControl.BeginDrift();
		
		yield return new WaitForSeconds(5);	
		
		// Both drift and turn are stopped before the kart goes forward again.
		mControl.StopDrift();
		mControl.StopTurn();
		
		StartCoroutine(Goforward());
		
		yield break;
	}
}
