/*
 * Applies the same grey-out, full grayScale on Disable and none on Enable, to every widget in
 * m_Targets.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Disabled 2")]
public class UIDisabled2 : MonoBehaviour {
	
	public UIWidget[] m_Targets;
	
	public void Enable (){
		foreach (UIWidget one in m_Targets){
			one.grayScale	= 0.0f;
		}
	}

	public void Disable (){
		foreach (UIWidget one in m_Targets){
			one.grayScale	= 1.0f;
		}
	}
}
