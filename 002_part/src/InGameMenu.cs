using UnityEngine;

/// <summary>
/// Opens the pause menu from the game, once pausing is allowed.
/// </summary>
public class InGameMenu : MonoBehaviour {

	public void ShowMenu () {
		// canPause stays false for the first pauseWait seconds of the scene.
		if(PauseController.instance.canPause)
		{
			PauseController.instance.PauseGame();
		}
	}
}
