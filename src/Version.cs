/*
 * Shows the KartConfig version in a UILabel on start as "Ver 0." plus at least two digits, so 5
 * shows Ver 0.05; a negative version leaves the label empty.
 */
using UnityEngine;

public class Version : MonoBehaviour {

	// Use this for initialization
	void Start () {
        int ver = AssetsHelper.Instance.KtConfig.version;
        GetComponent<UILabel>().text = (ver < 0) ? string.Empty : "Ver 0." + string.Format("{0:D2}", ver);
	}

}
