/*
 * Resumes a paused game by restarting the song and swapping the back and pause objects.
 */
using UnityEngine;

public class GamePause : MonoBehaviour {

	// Function to Resume Game
	public void ResumeGame () {		
		SongPlayer.instance.Play();
		PauseController.instance.backGO.SetActive(false);
		PauseController.instance.pauseGO.SetActive(true);
		// Undoes the zero time scale set by pausing, so time-based updates run again.
		Time.timeScale = 1;
	}
}
