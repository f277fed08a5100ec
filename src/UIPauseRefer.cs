/*
 * Shows the solo or the two-player pause hint group for the current mode and writes the matching
 * pause key's name into every hint label.
 */
using UnityEngine;

public class UIPauseRefer : MonoBehaviour
{
	private void Start()
	{
		if (KartGameManager.sMode == KartGameManager.Mode_P1) {
			this.rootSolePause.SetActive(true);
			this.rootDoublePause.SetActive(false);
		} else if (KartGameManager.sMode == KartGameManager.Mode_P2) {
			this.rootDoublePause.SetActive(true);
			this.rootSolePause.SetActive(false);
		}
	}

	public void setPauseKeyHint()
	{
		int pauseKey = (int)InputConfig.sGlobalSoloInputConfig.mPause;
		// Two-player mode reads the double config's pause key; any other mode uses the solo
		// config's key.
		if (KartGameManager.sMode == KartGameManager.Mode_P2) {
			pauseKey = (int)InputConfig.sGlobalDoubleInputConfig.mPause;
		}
		foreach (UILabel uilabel in this.txtPauseKeyHints) {
			uilabel.text = InputConfig.sKeyName[pauseKey];
		}
	}

	public GameObject rootSolePause;

	public GameObject rootDoublePause;

	public UILabel[] txtPauseKeyHints;
}
