/*
 * Opens the assigned pause menu, with its scale animation, when clicked.
 */
using UnityEngine;

public class UIPauseHandler : MonoBehaviour
{
	private void OnClick()
	{
		this.gameMenu.show();
	}

	public UIGamePause gameMenu;
}
