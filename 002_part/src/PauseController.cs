using UnityEngine;
using System.Collections;

/// <summary>
/// Holds the pause menu objects, blocks pausing for pauseWait seconds after start, and switches
/// between paused and playing.
/// </summary>
public class PauseController : MonoBehaviour {

	// Instancing the Script
	public static PauseController instance;

	// Declaring Game Objects
	public GameObject guitarGameplay;
	/// <summary>
	/// Shown while playing and hidden while paused, the opposite of backGO.
	/// </summary>
	public GameObject pauseGO;
	public GameObject backGO;

	// Declaring Anmiated Buttons
	public AnimatedButton pauseBut;

	// Declaring Popup Openers
	public PopupOpener pausePop;

	// Declaring Bool
	public bool canPause;

	// Declaring Floats
	public float pauseWait;

	// Instantiate Object
	private void Awake()
	{
		// The last instance to wake becomes the shared one, so a second copy in a scene replaces
		// the first.
		instance = this;
	}

	// Start
	void Start () {

		// Call Bool
		this.canPause = false;

		// Declare Interactable
		pauseBut.interactable = false;

		// Call Coroutine
		StartCoroutine("PauseWait");
	}

	// Routine to Wait for Interactable
	public IEnumerator PauseWait()
	{
		// Call Wait
		yield return new WaitForSeconds(pauseWait);

		// Assign Pausable
		this.canPause = true;

		// Making Pause Button Interactable
		pauseBut.interactable = true;
	}

	// Function to trigger pause
	public void PauseGame()
	{
		// Call Song Players Pause Function
		guitarGameplay.GetComponent<SongPlayer>().Pause();

		// Setting the BackGO
		backGO.SetActive(true);	

		// Open Popup
		pausePop.OpenPopup();

		// setting the pauseGO
		pauseGO.SetActive(false);

		// Call timeScale 
		Time.timeScale = 0;
	}

	// Function to Resume Game
	public void ResumeGame () {
		
		// Call Song Players Play Function
		guitarGameplay.GetComponent<SongPlayer>().Play();

		// Setting the BackGO
		backGO.SetActive(false);	

		// setting the pauseGO
		pauseGO.SetActive(true);

		// Call timeScale 
		Time.timeScale = 1;
	}
}
