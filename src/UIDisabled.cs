/*
 * Greys out the single m_Target widget with Disable and restores full colour with Enable.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Disabled")]
public class UIDisabled : MonoBehaviour {
	
	public UIWidget m_Target;
	
	public void Enable (){
		m_Target.grayScale	= 0.0f;
	}

	public void Disable (){
		m_Target.grayScale	= 1.0f;
	}
}
