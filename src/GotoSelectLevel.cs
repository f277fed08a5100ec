/*
 * Each click switches the time scale between 0 and 1.
 */
using UnityEngine;

public class GotoSelectLevel : MonoBehaviour
{
	void OnClick()
	{
		if(Time.timeScale > 0.5f)
		{
			Time.timeScale = 0f;
		}
		else
		{
			Time.timeScale = 1f;
		}
	}
}
