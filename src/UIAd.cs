using UnityEngine;

public class UIAd : MonoBehaviour {

	public string	url		= "http://www.gameportal.example/action-games/bomb-it";

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	private void OnClick()
	{
		// Runs JavaScript in the hosting page, so this only acts in a web build.
		Application.ExternalEval(string.Format("window.open('{0}','_blank')", url));
	}
}
