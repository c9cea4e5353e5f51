/*
 * Switches the dialog canvas between the pause, win, lost and loading-mission panels. Each method
 * turns the canvas and its own panel on or off and then forces the other panels off, so these
 * calls leave at most one of those panels active.
 */
using UnityEngine;

public class ManageDialog : MonoBehaviour
{
	public GameObject Canvas;
	public GameObject PauseUI;
	public GameObject WinUI;
	public GameObject LostUI;
	public GameObject LoadingMission;

	public void showPause(bool yes)
	{
		// Pause requests are ignored while a MyGame object reports that it is on the menu;
		// FindObjectOfType searches the scene on each call.
		if (FindObjectOfType<MyGame>() && FindObjectOfType<MyGame>().onMenu)
			return;

		if (yes) {
			Canvas.SetActive(true);
			PauseUI.SetActive(true);
		} else {
			Canvas.SetActive(false);
			PauseUI.SetActive(false);
		}

		// Forcing the other panels off means a pause can replace a visible win, lost or loading
		// panel.
		WinUI.SetActive(false);
        LostUI.SetActive(false);
        LoadingMission.SetActive(false );
	}

    public void showLoadingMission(bool yes)
    {
        if (yes)
        {
            Canvas.SetActive(true);
            LoadingMission.SetActive(true);
        }
        else
        {
            Canvas.SetActive(false);
            LoadingMission.SetActive(false);
        }

        WinUI.SetActive(false);
        LostUI.SetActive(false);
        PauseUI.SetActive(false);
    }

	public void showWin(bool yes)
	{
		if (yes) {
			Canvas.SetActive(true);
            WinUI.SetActive(true);
		} else {
			Canvas.SetActive(false);
            LoadingMission.SetActive(false);
		}

        LoadingMission.SetActive(false);
		LostUI.SetActive(false);
		PauseUI.SetActive(false);
	}

	public void showLost(bool yes)
	{
		if (yes) {
			Canvas.SetActive(true);
            LostUI.SetActive(true);
		} else {
			Canvas.SetActive(false);
            LoadingMission.SetActive(false);
		}

        LoadingMission.SetActive(false);
		WinUI.SetActive(false);
		PauseUI.SetActive(false);
	}
}
