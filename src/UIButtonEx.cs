/*
 * Brightens the inherited m_Target widget to m_Brightness, clamped to 0..1, while it is pressed or
 * hovered. It resets brightness to 0 on release, on exit and on enable.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Button Ex")]

public class UIButtonEx : UIDisabled {
	
	public float m_Brightness = 0.5f;
	
	void OnPress (bool isPressed)
	{
		if (isPressed){
			m_Target.brightness = Mathf.Clamp01(m_Brightness);
		}
		else{
			m_Target.brightness = 0f;
		}
	}
	void OnHover (bool isOver){
		if (isOver){
			m_Target.brightness = Mathf.Clamp01(m_Brightness);
		}
		else{
			m_Target.brightness = 0f;
		}		
	}
	void OnEnable (){
		m_Target.brightness = 0f;
	}
}
