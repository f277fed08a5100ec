using UnityEngine;

/// <summary>
/// Stand-in for the ad service's component: no ad service is rebuilt here, so showing and hiding
/// an ad only shows and hides this object.
/// </summary>
public class UIAdAction : MonoBehaviour
{
	public void show()
	{
		gameObject.SetActive(true);
	}

	public void hide()
	{
		gameObject.SetActive(false);
	}
}
