/*
 * Hide plays every mask's position tween forward; ExpurgateIt destroys this whole game object.
 */
using UnityEngine;

public class BlackMask : MonoBehaviour
{
	public TweenPosition[] m_Masks;

	public void Hide()
	{
		foreach (TweenPosition one in m_Masks)
		{
			one.Play(true);
		}
	}

	public void ExpurgateIt()
	{
		Destroy(gameObject);
	}
}
