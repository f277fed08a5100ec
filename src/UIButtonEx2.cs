/*
 * Multi-widget form of the press and hover highlight. It sets every widget in the inherited
 * m_Targets to m_Brightness, clamped to 0..1, while pressed or hovered, and back to 0 when
 * released or left.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Button Ex 2")]
public class UIButtonEx2 : UIDisabled2 {

	public float m_Brightness = 0.5f;
	
	void OnPress (bool isPressed)
	{
		if (isPressed){
			float tBright	= Mathf.Clamp01(m_Brightness);
			foreach (UIWidget one in m_Targets){
				one.brightness = tBright;
			}
		}
		else{
			foreach (UIWidget one in m_Targets){
				one.brightness = 0f;
			}
		}
	}
	void OnHover (bool isOver){
		if (isOver){
			float tBright	= Mathf.Clamp01(m_Brightness);
			foreach (UIWidget one in m_Targets){
				one.brightness = tBright;
			}
		}
		else{
			foreach (UIWidget one in m_Targets){
				one.brightness = 0f;
			}
		}
	}
}
