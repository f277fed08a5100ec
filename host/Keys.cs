// The host example: the how-to-play popup that PopupAssets.howtoplayRefer names: the controls and power-ups pages,
// the solo and two-player key bindings (a UIKeyRefer button each, its key name on a label), the mode checkboxes,
// the error hint and the popup's buttons. Art is a blank placeholder.
using UnityEngine;

public static class Keys
{
	public static void RegisterPrefabs()
	{
		Build.Prefab("UIHowtoplay", Popup);
	}

	static void Popup(GameObject go)
	{
		UIHowtoplay popup = go.AddComponent<UIHowtoplay>();
		popup.pages = new GameObject[] { Build.Obj("pageControls", go.transform), Build.Obj("pagePowerUps", go.transform) };
		Transform controls = popup.pages[0].transform;
		popup.goSoloRoot = Build.Obj("soloRoot", controls);
		popup.goDoubleRoot = Build.Obj("doubleRoot", controls);
		popup.soloKeys = new UIHowtoplay.SoloKeyRefers();
		Player(popup.soloKeys, popup.goSoloRoot.transform);
		UIHowtoplay.DoubleKeyRefers p2 = new UIHowtoplay.DoubleKeyRefers();
		Player(p2, popup.goDoubleRoot.transform);
		Transform root = popup.goDoubleRoot.transform;
		p2.p2MotorForward = Key("P2Forward", root);
		p2.p2MotorBackward = Key("P2Backward", root);
		p2.p2SteerLeft = Key("P2Left", root);
		p2.p2SteerRight = Key("P2Right", root);
		p2.p2Drift = Key("P2Drift", root);
		p2.p2UseProp = Key("P2Item", root);
		p2.p2Reset = Key("P2Reset", root);
		popup.doubleKeys = p2;
		Transform modes = Build.Obj("modes", controls).transform;
		popup.ckSoleMode = Mode("ckSolo", modes, true);
		popup.ckDoubleMode = Mode("ckDouble", modes, false);
		popup.errHint = Build.Label("errHint", controls, "");
		Build.Button("btnResetKeys", controls, go, "resetKeys");
		Build.Button("btnSaveKeys", controls, go, "saveKeys");
		Build.Button("btnControls", go.transform, go, "gotoControl");
		Build.Button("btnPowerUps", go.transform, go, "gotoPowerUps");
		Build.Button("btnHowtoplayBack", go.transform, go, "gotoBack");
	}

	// One player's bindings and the global ones of the mode (brake has no widget bound).
	static void Player(UIHowtoplay.SoloKeyRefers keys, Transform root)
	{
		keys.motorForward = Key("Forward", root);
		keys.motorBackward = Key("Backward", root);
		keys.steerLeft = Key("Left", root);
		keys.steerRight = Key("Right", root);
		keys.drift = Key("Drift", root);
		keys.useProp = Key("Item", root);
		keys.reset = Key("Reset", root);
		keys.pause = Key("Pause", root);
		keys.mute = Key("Mute", root);
	}

	// A binding: the button "keyNAME" a click starts capture on, its key name on the label "txtNAME".
	static UIKeyRefer Key(string name, Transform parent)
	{
		GameObject go = Build.Obj("key" + name, parent);
		Build.Label("txt" + name, go.transform, "");
		return go.AddComponent<UIKeyRefer>();
	}

	static UICheckbox Mode(string name, Transform radioRoot, bool startsChecked)
	{
		UICheckbox box = Build.Obj(name, radioRoot, typeof(UICheckbox)).GetComponent<UICheckbox>();
		box.radioButtonRoot = radioRoot;
		box.startsChecked = startsChecked;
		return box;
	}
}
