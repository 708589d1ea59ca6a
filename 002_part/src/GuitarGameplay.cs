using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Guitar gameplay manager. Manages gameplay logic.
/// </summary>
public class GuitarGameplay : MonoBehaviour {
	
	#region Variables

	#region Song Data

	[Header("Song Data")]

	public GameObject NotePrefab;
	public SongData[] Playlist;

	protected GameObject GuitarNeckObject;

	protected ControlInput 	ControlInput;
	public GameObject controlButtonPressed;


	#endregion



	#region Game Values

	[Header("Song Values")]

	protected SongPlayer Player;
	public bool songFinished;

	protected List<GameObject> NoteObjects;

	protected Color[]	Colors;

	[Header("Score Game Values")]

	public float Score;
	public float totalNotes;
	public float percentageOfHitNotes;
	public float multiMax;
	public float winDetermine;
	public float loseDetermine;
	public float clearDetermine;
	#endregion

	#region Card Animation Values

	[Header("End Game GameObjects")]

	public Text winText;
	public Text songText;
	public Text coinsWinText;
	public Animator camAnim;
	public GameObject pauseButton;
	public GameObject gameplayCam;

	#endregion

	#region Player Values

	[Header("Player Values")]

	public GameObject player;
	public Animator playerAnim;
	public float rotateX;
	public float rotateY;
	public float rotateZ;
	public Vector3 startingPosition;

	#endregion

	#region UI Game Values

	public GameObject completeGO;

	[Header("UI info")]

	public Text labelScore;
	public Text labelStreak;
	public GameObject streakNumGO;
	public GameObject comboPart;

	public Text labelMulti;

	public Text labelScoreComp;
	public Text labelNotesComp;
	public Text labelStreakComp;

	public GameObject scoreGO;
	public GameObject notesGO;
	public GameObject streakGO;

	#endregion

	#region UI Pop-Ups

	[Header("UI Pops")]
	public GameObject streakPop;
	public Text streakCount;

	#endregion

	#region Multi Game Values

	[Header("Multi info")]

	public float multiPopWait;
	public Animator multiAnim;
	public GameObject multiGO;
	public GameObject multiPop;

	#endregion

	#region Combo Game Values

	[Header("Combo Particles")]

	public GameObject[] comboPartShots;
	public GameObject handTrail1;
	public GameObject handTrail2;

	#endregion

	#region Button Game Values

	[Header("Buttons")]

	public float hitPartWait;
	public GameObject buttonPress1;
	public GameObject buttonPress2;
	public GameObject buttonPress3;
	public GameObject buttonPress4;
	public GameObject buttonTrail1;
	public GameObject buttonTrail2;
	public GameObject buttonTrail3;
	public GameObject buttonTrail4;


	#endregion

	#region Combo Game Values

	public Animator comboAnim;
	public GameObject graphicBack1;

	#endregion

	#region Normal Game Values

	[Header("Combo info")]

	public float[] comboStreakSet;
	public float[] comboStreakPop;

	#endregion

	#region Audio

	[Header("Audio")]

	public AudioSource sounds;
	public AudioClip endSound;
	public AudioClip[] voices;

	#endregion

	#region Conditional Variables
	[Header("Bools")]

	public bool startCheck;

	public bool[] streakPopBools;
	public bool[] voiceBools;
	public bool[] voiceChecks;
	public bool[] multiPopChecks;
	public bool[] multiShakes;
	public bool[] shakeChecks;
	public bool[] buttonChecks;

	public float Streak;
	public float MaxStreak;
	public float NumNotesHit;
	public float NumNotesMissed;

	public int tempCoins;
	public int percentTemp;

	public static GuitarGameplay instance;
	#endregion

	#region Frame Conditionals

	protected bool[] HasHitNoteOnStringIndexThisFrame;

	[Header("Game Values")]

	public float Multiplier = 1.0f;

	#endregion

	#endregion

	#region Awake Calls

	void Awake () {
		// The last GuitarGameplay to run Awake becomes the shared instance.
		instance = this;
	}

	#endregion

	#region Start Calls

	void Start ()
	{

		// The starting position is captured once here. After the song ends, the player is returned
		// to this position on every frame.
		startingPosition = player.transform.position;
		// This needs a scene object named "Guitar" with a ControlInput. The same object must also
		// have a "Guitar Neck" child and a SongPlayer component.
		ControlInput = GameObject.Find("Guitar").GetComponent<ControlInput>();

		GuitarNeckObject = transform.Find("Guitar Neck").gameObject;

		Player = GetComponent<SongPlayer>();
		NoteObjects = new List<GameObject>();

		HasHitNoteOnStringIndexThisFrame = new bool[5];

		UpdateColorsArray();
	}
	#endregion

	#region Update Calls

	void Update () 
	{
		totalNotes = NumNotesHit + NumNotesMissed;
		// Example: 37 hit and 3 missed gives floor(37 / 40 × 100) = 92. The value is recomputed
		// every frame, and OnSongFinished reads the last one.
		percentageOfHitNotes = Mathf.Floor(NumNotesHit / totalNotes * 100f);
		labelStreak.text = GetStreak().ToString("0");
		if(Player.IsPlaying())
		{
			// Reset the frame collision check values. They are only to be used
			// in the UpdateNotes function within one frame.
			ResetHasHitNoteOnStringIndexArray();

			// Update the neck
			UpdateNeckTextureOffset();

			// Iterate through the notes and set the z-position and hit / missed detection.
			UpdateNotes();

			// Update the score, streak, note counts in the gui.
			UpdateGuiScore();
			UpdateGuiMultiplier();
			ShowInGameMenuOnKeypress();
		}
		#region Streak Call Popups
		//STREAK CALL POPUP SET 1
		if(Streak == comboStreakPop[0] && streakPopBools[0] == false && streakPop.activeSelf == false && songFinished == false)
		{
			for(int i = 0; i < streakPopBools.Length; i++)
			{
				streakPopBools[i] = false;
			}
			StartCoroutine("StreakPopCall1");
		}
		//STREAK CALL POPUP SET 2
		if(Streak == comboStreakPop[1] && streakPopBools[0] == true && streakPopBools[1] == false && songFinished == false)
		{
			for(int i = 0; i < streakPopBools.Length; i++)
			{
				streakPopBools[i] = false;
			}
			StartCoroutine("StreakPopCall2");
		}
		//STREAK CALL POPUP SET 3
		if(Streak == comboStreakPop[2] && streakPopBools[1] == true && streakPopBools[2] == false && songFinished == false)
		{
			for(int i = 0; i < streakPopBools.Length; i++)
			{
				streakPopBools[i] = false;
			}
			StartCoroutine("StreakPopCall3");
		}
		//STREAK CALL POPUP SET 4
		if(Streak == comboStreakPop[3] && streakPopBools[2] == true && streakPopBools[3] == false && songFinished == false)
		{
			for(int i = 0; i < streakPopBools.Length; i++)
			{
				streakPopBools[i] = false;
			}
			StartCoroutine("StreakPopCall4");
		}
		//STREAK CALL POPUP SET 5
		if(Streak == comboStreakPop[4] && streakPopBools[3] == true && streakPopBools[4] == false && songFinished == false)
		{
			for(int i = 0; i < streakPopBools.Length; i++)
			{
				streakPopBools[i] = false;
			}
			StartCoroutine("StreakPopCall5");
		}
		//STREAK CALL POPUP SET 6
		if(Streak == comboStreakPop[5] && streakPopBools[4] == true && streakPopBools[5] == false && songFinished == false)
		{
			for(int i = 0; i < streakPopBools.Length; i++)
			{
				streakPopBools[i] = false;
			}
			StartCoroutine("StreakPopCall6");
		}
		#endregion

		#region Combo Calls
		// VoiceStreak1 sets voiceBools[0] back to false, so this block runs again on every frame
		// while the streak stays above the threshold. voiceChecks[0] is what limits the clip to
		// one play per streak. The same holds for the next four blocks.
		if(Streak > comboStreakSet[0] && !voiceBools[0] && !songFinished)
		{
			comboPartShots[0].SetActive(true);
			comboPart.SetActive(true);
			handTrail1.SetActive(true);
			handTrail2.SetActive(true);
			voiceBools[0] = true;
			playerAnim.SetBool("combo2", true);
			VoiceStreak1();

		}
		if(Streak > comboStreakSet[1] && !voiceBools[1] && !songFinished)
		{
			comboPartShots[1].SetActive(true);
			voiceBools[1] = true;
			playerAnim.SetBool("combo3", true);
			VoiceStreak2();

		}
		if(Streak > comboStreakSet[2] && !voiceBools[2] && !songFinished)
		{
			comboPartShots[2].SetActive(true);
			voiceBools[2] = true;
			playerAnim.SetBool("combo4", true);
			VoiceStreak3();
		}
		if(Streak > comboStreakSet[3] && !voiceBools[3] && !songFinished)
		{
			comboPartShots[3].SetActive(true);
			voiceBools[3] = true;
			playerAnim.SetBool("combo5", true);
			VoiceStreak4();

		}
		if(Streak > comboStreakSet[4] && !voiceBools[4] && !songFinished)
		{
			comboPartShots[4].SetActive(true);
			voiceBools[4] = true;
			playerAnim.SetBool("combo6", true);
			VoiceStreak5();
		}
		if(Streak > 0 && !songFinished)
		{
			playerAnim.SetBool("combo1", true);
			startCheck = true;
		}
			
		// startCheck is set only once a streak has begun. This keeps the teardown from running on
		// the frames before the first hit. After that, every return to a zero streak clears the
		// particles, the animator bools and the voice and popup flags, so they can fire again on
		// the next streak.
		if(Streak == 0 && !songFinished && startCheck == true)
		{
			for(int i = 0; i < comboPartShots.Length; i++)
			{
				comboPartShots[i].SetActive(false);
			}
			handTrail1.SetActive(false);
			handTrail2.SetActive(false);
			comboPart.SetActive(false);
			for(int i = 0; i < voiceBools.Length; i++)
			{
				voiceBools[i] = false;
			}
			for(int i = 0; i < voiceChecks.Length; i++)
			{
				voiceChecks[i] = false;
			}
			playerAnim.SetBool("combo1", false);
			playerAnim.SetBool("combo2", false);
			playerAnim.SetBool("combo3", false);
			playerAnim.SetBool("combo4", false);
			playerAnim.SetBool("combo5", false);
			playerAnim.SetBool("combo6", false);
			for(int i = 0; i < streakPopBools.Length; i++)
			{
				streakPopBools[i] = false;
			}
		}
		#endregion

		#region Player End GameObject Positions
		// This runs on every frame after the song ends. It keeps the effects off and pins the
		// player to its starting position and to the rotation given in the inspector.
		if(songFinished == true)
		{
			for(int i = 0; i < comboPartShots.Length; i++)
			{
				comboPartShots[i].SetActive(false);
			}
			handTrail1.SetActive(false);
			handTrail2.SetActive(false);
			comboPart.SetActive(false);
			for(int i = 0; i < voiceBools.Length; i++)
			{
				voiceBools[i] = false;
			}
			for(int i = 0; i < voiceChecks.Length; i++)
			{
				voiceChecks[i] = false;
			}
			playerAnim.SetBool("combo1", false);
			playerAnim.SetBool("combo2", false);
			playerAnim.SetBool("combo3", false);
			playerAnim.SetBool("combo4", false);
			playerAnim.SetBool("combo5", false);
			playerAnim.SetBool("combo6", false);
			for(int i = 0; i < streakPopBools.Length; i++)
			{
				streakPopBools[i] = false;
			}
			player.transform.position = startingPosition;
			player.transform.rotation = Quaternion.Euler(rotateX, rotateY, rotateZ);
		}
		#endregion

	}

	#region Streak Pop Notifications

	public IEnumerator StreakPopCall1()
	{
		streakCount.text = comboStreakPop[0].ToString();
		streakPop.SetActive(true);
		yield return new WaitForSeconds(1.5f);
		streakPop.GetComponent<Animator>().Play("Close");
		yield return new WaitForSeconds(1.0f);
		streakPop.SetActive(false);
		streakPopBools[0] = true;
	}

	public IEnumerator StreakPopCall2()
	{
		streakCount.text = comboStreakPop[1].ToString();
		streakPop.SetActive(true);
		yield return new WaitForSeconds(1.5f);
		streakPop.GetComponent<Animator>().Play("Close");
		yield return new WaitForSeconds(1.0f);
		streakPop.SetActive(false);
		streakPopBools[1] = true;
	}

	public IEnumerator StreakPopCall3()
	{
		streakCount.text = comboStreakPop[2].ToString();
		streakPop.SetActive(true);
		yield return new WaitForSeconds(1.5f);
		streakPop.GetComponent<Animator>().Play("Close");
		yield return new WaitForSeconds(1.0f);
		streakPop.SetActive(false);
		streakPopBools[2] = true;
	}

	public IEnumerator StreakPopCall4()
	{
		streakCount.text = comboStreakPop[3].ToString();
		streakPop.SetActive(true);
		yield return new WaitForSeconds(1.5f);
		streakPop.GetComponent<Animator>().Play("Close");
		yield return new WaitForSeconds(1.0f);
		streakPop.SetActive(false);
		streakPopBools[3] = true;
	}

	public IEnumerator StreakPopCall5()
	{
		streakCount.text = comboStreakPop[4].ToString();
		streakPop.SetActive(true);
		yield return new WaitForSeconds(1.5f);
		streakPop.GetComponent<Animator>().Play("Close");
		yield return new WaitForSeconds(1.0f);
		streakPop.SetActive(false);
		streakPopBools[4] = true;
	}

	public IEnumerator StreakPopCall6()
	{
		streakCount.text = comboStreakPop[5].ToString();
		streakPop.SetActive(true);
		yield return new WaitForSeconds(1.5f);
		streakPop.GetComponent<Animator>().Play("Close");
		yield return new WaitForSeconds(1.0f);
		streakPop.SetActive(false);
		streakPopBools[5] = true;
	}

	#endregion

	#endregion Update Calls

	#region Public interface

	/// <summary>
	/// Update the colors array as part of the memoizing update procedure. This method updates all
	/// note and string colors.
	/// </summary>
	public void UpdateColorsArray() 
	{
		// There are five slots, but only four lanes are filled below. The fifth keeps its default
		// value, and HasHitNoteOnStringIndexThisFrame is sized 5 to match.
		if(Colors == null || Colors.Length != 5) 
		{
			Colors = new Color[5];
		}
		
		for(int i = 0; i < 4; i++) 
		{
			// This needs active objects named StringButton1 to StringButton4, each with Paddle,
			// Socket, Light and KeyCode Label children. GameObject.Find does not return inactive
			// objects.
			GameObject socket = GameObject.Find("StringButton" + (i + 1));
			Color newColor = socket.GetComponent<StringButton>().Color;
			
			// A material is touched only when its colour has changed. Changing sharedMaterial
			// recolours every renderer that uses that material, not just this socket.
			if(newColor != Colors[i]) 
			{
				Colors[i] = newColor;
				socket.transform.Find("Paddle").GetComponent<Renderer>().sharedMaterial.color = newColor;
				socket.transform.Find("Socket").GetComponent<Renderer>().sharedMaterial.color = newColor;
				socket.transform.Find("Light").GetComponent<Light>().color = newColor;
				socket.transform.Find("KeyCode Label").GetComponent<Renderer>().enabled = false;
			}
		}
	}
	
	/// <summary>
	/// Starts the playing music.
	/// </summary>
	public void StartPlaying()
	{
		// The counters are reset before notes are built and playback starts, so the first Update
		// of the song never sees the previous song's totals.
		ResetGameStateValues();

		CreateNoteObjects();
		
		Player.Play();	

	}
	
	/// <summary>
	/// Destroys the note objects and stops all running coroutines.
	/// </summary>
	public void StopPlaying()
	{
		DestroyNoteObjects();
		// This also stops trail routines in progress, so their cleanup at the end of the loop does
		// not run for those notes.
		StopAllCoroutines();
	}
	#endregion

	#region Coroutines 
	
	protected IEnumerator StartAudio(float delay) 
	{
		yield return new WaitForSeconds(delay);
		Player.Play();
	}
	
	#endregion
	
	#region Helpers
	
	/// <summary>
	/// Create the note objects based on the BPM and the song. Should be called when it is time to play the song.
	/// </summary>
	protected void CreateNoteObjects() 
	{
		NoteObjects.Clear();
		
		for(int i = 0; i < Player.Song.Notes.Count; ++i)
		{
			GameObject newObject = InstantiateNoteFromPrefab(Player.Song.Notes[i].StringIndex);

			CreateTrailObject(newObject, Player.Song.Notes[i]);
			
			// Don't show the note until we need to. This way the tween in will "activate" it.
			newObject.GetComponent<Renderer>().enabled = false;
			// Notes start hidden and inactive. UpdateNotePosition shows each one when it comes
			// within 6 beats of the current beat.
			newObject.active = false;
			
			NoteObjects.Add(newObject);
		}
	}
	
	/// <summary>
	/// Destroys the note objects.
	/// </summary>
	protected void DestroyNoteObjects() 
	{
		for(int i = 0; i < NoteObjects.Count; ++i)
		{
			Destroy(NoteObjects[i]);
		}
		NoteObjects.Clear();
	}
	
	public SongData[] GetPlaylist() {
		return Playlist;
	}
	
	/// <summary>
	/// The countdown waits half a beat, then shows 4, 3, 2 and 1 one beat apart. "Go" is then shown
	/// for 1.5 beats, and its last beat fades out.
	/// </summary>
	protected IEnumerator DisplayCountdown() 
	{
		yield return new WaitForSeconds(MyMath.BeatsToSeconds(0.5f, Player.Song.BeatsPerMinute));
		StartCoroutine(DisplayText("4", 1));
		yield return new WaitForSeconds(MyMath.BeatsToSeconds(1, Player.Song.BeatsPerMinute));
		StartCoroutine(DisplayText("3", 1));
		yield return new WaitForSeconds(MyMath.BeatsToSeconds(1, Player.Song.BeatsPerMinute));
		StartCoroutine(DisplayText("2", 1));
		yield return new WaitForSeconds(MyMath.BeatsToSeconds(1, Player.Song.BeatsPerMinute));
		StartCoroutine(DisplayText("1", 1));
		yield return new WaitForSeconds(MyMath.BeatsToSeconds(1, Player.Song.BeatsPerMinute));
		StartCoroutine(DisplayText("Go", 1.5f, 1));
	}
	
	protected void StopCountdown()
	{
		StopCoroutine("DisplayCountdown");
		GameObject.Find ("GUI Text").GetComponent<GUIText>().text = "";
	}
	
	/// <summary>
	/// Clears frame collision. This method must be called once at the start of the note checking
	/// loop in order for the HasHitNoteOnStringIndexArray to work properly.
	/// </summary>
	protected void ResetHasHitNoteOnStringIndexArray() 
	{
		for(int i = 0; i < 5; ++i) 
		{
			HasHitNoteOnStringIndexThisFrame[i] = false;
		}
	}
	
	/// <summary>
	/// Listens to ESC keydown presses, whereupon it will show the ingame menu.
	/// </summary>
	protected void ShowInGameMenuOnKeypress() 
	{
		if (Input.GetKeyDown(KeyCode.Escape)) 
		{
			GetComponent<InGameMenu>().ShowMenu();
		}
	}
	
	/// <summary>
	/// Update each individual note's position and check for hits and misses. This function should be called each time the
	/// SongPlayer's current beat has updated.
	/// </summary>
	protected void UpdateNotes()
	{
	    // NoteObjects[i] must stay paired with Player.Song.Notes[i], because every helper here
	    // looks up one list by the other's index.
	    for (int i = 0; i < NoteObjects.Count; ++i)
	    {
			UpdateNotePosition(i);
			
			// The hit check runs before the miss check. A hit note is hidden, so WasNoteMissed
			// sees a disabled renderer and cannot also count it as a miss.
			if (IsNoteHit(i))
			{
				HideNote(i);
				Score += 10.0f * Multiplier;
				++Streak;
				++NumNotesHit;

				StartCoroutine("ComboShake");

				if (Streak > MaxStreak) 
				{
					MaxStreak = Streak;
				}

				if(Player.Song.Notes[i].Length > 0) 
				{
					StartTrailHitRoutineForNote(i);
				} 
				else 
				{
					// No trail for this note. Show party fingers on hit.
					ShowFireParticlesForNote(i);
				}
			}
			if (WasNoteMissed(i)) 
			{
				HideNote(i);
				Streak = 0;
				Multiplier = 1.0f;
				++NumNotesMissed;
			}
		}		
	}

	/// <summary>
	/// If a note object hits a string and has a trail, play the trail logic.
	/// </summary>
	/// <param name='index'>
	/// The note to play the trail hit coroutine for.
	/// </param>
	protected void StartTrailHitRoutineForNote(int index) 
	{
		GameObject noteTrail = NoteObjects[index].transform.Find("Trail").gameObject;
		StartCoroutine(TrailHitRoutine(index, noteTrail));
	}

	protected void ShowFireParticlesForNote(int index)
	{
		StartCoroutine(ShowFireParticles(Player.Song.Notes[index].StringIndex));
	}


	/// <summary>
	/// Only the effect whose lane name matches is shown, for hitPartWait seconds. A button with any
	/// other name shows nothing.
	/// </summary>
	protected IEnumerator ShowFireParticles(int stringIndex)
	{
		controlButtonPressed = ControlInput.GetStringButton(stringIndex);

		if(controlButtonPressed.transform.name == "StringButton1")
		{
			buttonPress1.SetActive(true);
			yield return new WaitForSeconds(hitPartWait);
			buttonPress1.SetActive(false);
		}
		if(controlButtonPressed.transform.name == "StringButton2")
		{
			buttonPress2.SetActive(true);
			yield return new WaitForSeconds(hitPartWait);
			buttonPress2.SetActive(false);
		}
		if(controlButtonPressed.transform.name == "StringButton3")
		{
			buttonPress3.SetActive(true);
			yield return new WaitForSeconds(hitPartWait);
			buttonPress3.SetActive(false);
		}
		if(controlButtonPressed.transform.name == "StringButton4")
		{
			buttonPress4.SetActive(true);
			yield return new WaitForSeconds(hitPartWait);
			buttonPress4.SetActive(false);
		}
	}
	/// <summary>
	/// Handles the display logic for the note's trail. Continues to display / set the trail's scale and
	/// position until the input stops or the note is over.
	/// </summary>
	protected IEnumerator TrailHitRoutine(int noteIndex, GameObject trail) 
	{
		Note note = Player.Song.Notes[noteIndex];
		trail.GetComponent<Renderer>().material.color = Colors[note.StringIndex];
		controlButtonPressed = ControlInput.GetStringButton(note.StringIndex);

		// buttonChecks 0–3 record which lane's hold effect is on, matched by the button's object
		// name.
		if(controlButtonPressed.transform.name == "StringButton1")
		{
			buttonTrail1.SetActive(true);
			buttonChecks[0] = true;
		}
		if(controlButtonPressed.transform.name == "StringButton2")
		{
			buttonTrail2.SetActive(true);
			buttonChecks[1] = true;
		}
		if(controlButtonPressed.transform.name == "StringButton3")
		{
			buttonTrail3.SetActive(true);
			buttonChecks[2] = true;
		}
		if(controlButtonPressed.transform.name == "StringButton4")
		{
			buttonTrail4.SetActive(true);
			buttonChecks[3] = true;
		}

		Vector3 trailScale = trail.transform.localScale;
		Vector3 trailPosition = trail.transform.localPosition;
		

		// The hold ends when the lane is released or when 1 + beat passes the note's end. The same
		// one-beat lead appears in the hit window.
		while(ControlInput.IsButtonPressed(note.StringIndex) && 1 + Player.GetCurrentBeat(false) <= note.Time + note.Length)
		{
			// Example: a note with Time 8 and Length 2 at beat 7.5 gives (8.5 - 8) / 2 = 0.25, so
			// the trail shrinks to 75% of its length.
			float progress = Mathf.Clamp01((1 + Player.GetCurrentBeat(false) - note.Time) / note.Length);
			// Update the trail
			trail.transform.localScale = new Vector3(trailScale.x, trailScale.y, trailScale.z * (1 - progress));
			trail.transform.localPosition = new Vector3(trailPosition.x, trailPosition.y + trailPosition.y * progress, trailPosition.z);
			
			// Accumulate score for the time that this note has been played.
			if(progress > 0) 
			{
				// While progress is above 0, a held note earns 10 × Multiplier points per second,
				// on top of the 10 × Multiplier paid at the hit.
				Score += 10.0f * Multiplier * Time.deltaTime;
			}
			yield return null;
		}

		// Reset the things
		trail.GetComponent<Renderer>().enabled = false;
		//hitPart tasks
		ControlInput.GetStringButton(note.StringIndex).transform.Find ("Sparks").GetComponent<ParticleEmitter>().emit = false;
		ControlInput.GetStringButton(note.StringIndex).transform.Find ("Sparks").GetComponent<ParticleEmitter>().GetComponent<Renderer>().enabled = false;
		//Trail part tasks

		if(buttonChecks[0] == true && ControlInput.GetStringButton(note.StringIndex).transform.name == "StringButton1")
		{
			buttonTrail1.SetActive(false);
			buttonChecks[0] = false;
		}
		if(buttonChecks[1] == true && ControlInput.GetStringButton(note.StringIndex).transform.name == "StringButton2")
		{
			buttonTrail2.SetActive(false);
			buttonChecks[1] = false;
		}
		if(buttonChecks[2] == true && ControlInput.GetStringButton(note.StringIndex).transform.name == "StringButton3")
		{
			buttonTrail3.SetActive(false);
			buttonChecks[2] = false;
		}
		if(buttonChecks[3] == true && ControlInput.GetStringButton(note.StringIndex).transform.name == "StringButton4")
		{
			buttonTrail4.SetActive(false);
			buttonChecks[3] = false;
		}
	}
	
	/// <summary>
	/// Hide the specified note.
	/// </summary>
	/// <param name="index">Index of the note to hide.</param>
	protected void HideNote(int index)
	{
		NoteObjects[index].GetComponent<Renderer>().enabled = false;
	}
	
	/// <summary>
	/// Determine if the specified note is successfully hit.
	/// </summary>
	/// <param name="index">Note index to check.</param>
	/// <returns><c>true</c> if the note has been successfully hit, <c>false</c> otherwise.</returns>
	protected bool IsNoteHit(int index)
	{
		Note note = Player.Song.Notes[index];
		
		// First check the input
		if(!ControlInput.WasButtonJustPressed(note.StringIndex)) 
		{
			return false;
		}
		
		// Check if another note already hit this frame. If so, cancel this note.
		if(HasHitNoteOnStringIndexThisFrame[note.StringIndex]) 
		{
			return false;
		}
		
		// Check if the note is being rendered still.
		if(!NoteObjects[index].GetComponent<Renderer>().enabled)
		{
			return false;
		}

		// Check if the note is in the hitzone
		if(IsInHitZone(NoteObjects[index])) 
		{
			HasHitNoteOnStringIndexThisFrame[note.StringIndex] = true;
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Check if the specified note was missed.
	/// </summary>
	/// <param name="index">Index of the note to check.</param>
	/// <returns><c>true</c> if the note was missed, <c>false</c> otherwise.</returns>
	protected bool WasNoteMissed(int index)
	{		
		// Not missed if the note is still in flight.
		if(NoteObjects[index].transform.position.z > 0)
		{
			return false;
		}

		// If the GameObject in question is already hidden, this function should not
		// cause score penalties.
		if(!NoteObjects[index].GetComponent<Renderer>().enabled) {
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// Resets the game state values (score, streak, etc.) to their initial values.
	/// </summary>
	protected void ResetGameStateValues()
	{
		Score = 0;
		Streak = 0;
		MaxStreak = 0;
		Multiplier = 1.0f;
		NumNotesMissed = 0;
		NumNotesHit = 0;
	}
	
	/// <summary>
	/// Updates the note's position. The note will show if it enters view, and moves along
	/// the neck's length until it "hits" the input's hitzone.
	/// </summary>
	/// <param name="index">Index of the note to update</param>
	protected void UpdateNotePosition(int index)
	{		
		
		Note note = Player.Song.Notes[index];
		
		// Update Position Only if the beat is close enough.
		// The Player.GetCurrentBeat(false) gets the CurBeat. False to ignore the note skew caused from the audio coming late.
		if(note.Time < Player.GetCurrentBeat(false) + 6f)
		{
			// Show the note if it isn't already active.
			if(!NoteObjects[index].active)
			{
				NoteObjects[index].active = true;
				NoteObjects[index].GetComponent<Renderer>().enabled = true;
				if (Player.Song.Notes[index].Length > 0) 
				{
					// Show the note trail.
					NoteObjects[index].transform.Find("Trail").GetComponent<Renderer>().enabled = true;
				}
			}
			
			// Calculate the note's position on the neck.
			// Move notes a bit sooner so that they arrive at the wall just when the music is singing that beat.
			float notePositionOnNeck = (note.Time - Player.GetCurrentBeat(false) - 0.5f) / 6f;
			
			// Only the z-position must be updated since the neck interaction is only Forward to Input.
			Vector3 position = NoteObjects[index].transform.position;
			position.z = notePositionOnNeck * GetGuitarNeckLength();
			NoteObjects[index].transform.position = position;
		}
	}
	
	/// <summary>
	/// Plugs the score into the label.
	/// </summary>
	protected void UpdateGuiScore() 
	{
		labelScore.text = Score.ToString("0");
	}
	
	protected void UpdateGuiMultiplier() 
	{
		// Streak is a float, so this is true division before rounding up. Streak 10 gives 1, 11
		// gives 2 and 25 gives 3, and Streak 0 gives 0, which the clamp lifts to 1. UpdateNotes
		// runs earlier in the frame, so a hit is scored with the multiplier computed on the
		// previous frame.
		Multiplier = Mathf.Ceil(Streak / 10);
		Multiplier = Mathf.Clamp (Multiplier, 1, multiMax);
		labelMulti.text = "x" + Mathf.Floor (Multiplier).ToString ();

		// Resetting the flags when the multiplier falls to 1 lets every level's shake and popup
		// play again on the next streak.
		if(Multiplier == 1)
		{
			for(int i = 0; i < multiShakes.Length; i++)
			{
				multiShakes[i] = false;
			}
			for(int i = 0; i < shakeChecks.Length; i++)
			{
				shakeChecks[i] = false;
			}
			for(int i = 0; i < multiPopChecks.Length; i++)
			{
				multiPopChecks[i] = false;
			}
		}

		// Multiplier n maps to multiShakes[n - 2] and shakeChecks[n - 2]. Setting only one entry
		// tells MultiShake which block to run, and starts it once a level: MultiShake sets the
		// shakeChecks entry only after 0.2 s. Each level shakes once until the multiplier drops
		// back to 1.
		if(Multiplier == 2 && shakeChecks[0] == false && multiShakes[0] == false)
		{
			for(int i = 0; i < multiShakes.Length; i++)
			{
				multiShakes[i] = false;
			}
			multiShakes[0] = true;
			StartCoroutine("MultiShake");
		}

		if(Multiplier == 3 && shakeChecks[1] == false && multiShakes[1] == false)
		{
			for(int i = 0; i < multiShakes.Length; i++)
			{
				multiShakes[i] = false;
			}
			multiShakes[1] = true;
			StartCoroutine("MultiShake");
		}

		if(Multiplier == 4 && shakeChecks[2] == false && multiShakes[2] == false)
		{
			for(int i = 0; i < multiShakes.Length; i++)
			{
				multiShakes[i] = false;
			}
			multiShakes[2] = true;
			StartCoroutine("MultiShake");
		}

		if(Multiplier == 5 && shakeChecks[3] == false && multiShakes[3] == false)
		{
			for(int i = 0; i < multiShakes.Length; i++)
			{
				multiShakes[i] = false;
			}
			multiShakes[3] = true;
			StartCoroutine("MultiShake");
		}

		if(Multiplier == 6 && shakeChecks[4] == false && multiShakes[4] == false)
		{
			for(int i = 0; i < multiShakes.Length; i++)
			{
				multiShakes[i] = false;
			}
			multiShakes[4] = true;
			StartCoroutine("MultiShake");
		}

		if(Multiplier == 7 && shakeChecks[5] == false && multiShakes[5] == false)
		{
			for(int i = 0; i < multiShakes.Length; i++)
			{
				multiShakes[i] = false;
			}
			multiShakes[5] = true;
			StartCoroutine("MultiShake");
		}

		if(Multiplier == 8 && shakeChecks[6] == false && multiShakes[6] == false)
		{
			for(int i = 0; i < multiShakes.Length; i++)
			{
				multiShakes[i] = false;
			}
			multiShakes[6] = true;
			StartCoroutine("MultiShake");
		}

		if(Multiplier == 9 && shakeChecks[7] == false && multiShakes[7] == false)
		{
			for(int i = 0; i < multiShakes.Length; i++)
			{
				multiShakes[i] = false;
			}
			multiShakes[7] = true;
			StartCoroutine("MultiShake");
		}

		if(Multiplier == 10 && shakeChecks[8] == false && multiShakes[8] == false)
		{
			for(int i = 0; i < multiShakes.Length; i++)
			{
				multiShakes[i] = false;
			}
			multiShakes[8] = true;
			StartCoroutine("MultiShake");
		}

		if(Multiplier == 11 && shakeChecks[9] == false && multiShakes[9] == false)
		{
			for(int i = 0; i < multiShakes.Length; i++)
			{
				multiShakes[i] = false;
			}
			multiShakes[9] = true;
			StartCoroutine("MultiShake");
		}

		if(Multiplier == 12 && shakeChecks[10] == false && multiShakes[10] == false)
		{
			for(int i = 0; i < multiShakes.Length; i++)
			{
				multiShakes[i] = false;
			}
			multiShakes[10] = true;
			StartCoroutine("MultiShake");
		}

		if(Multiplier == 13 && shakeChecks[11] == false && multiShakes[11] == false)
		{
			for(int i = 0; i < multiShakes.Length; i++)
			{
				multiShakes[i] = false;
			}
			multiShakes[11] = true;
			StartCoroutine("MultiShake");
		}

		if(Multiplier == 14 && shakeChecks[12] == false && multiShakes[12] == false)
		{
			for(int i = 0; i < multiShakes.Length; i++)
			{
				multiShakes[i] = false;
			}
			multiShakes[12] = true;
			StartCoroutine("MultiShake");
		}

		if(Multiplier == 15 && shakeChecks[13] == false && multiShakes[13] == false)
		{
			for(int i = 0; i < multiShakes.Length; i++)
			{
				multiShakes[i] = false;
			}
			multiShakes[13] = true;
			StartCoroutine("MultiShake");
		}

		if(Multiplier == 16 && shakeChecks[14] == false && multiShakes[14] == false)
		{
			for(int i = 0; i < multiShakes.Length; i++)
			{
				multiShakes[i] = false;
			}
			multiShakes[14] = true;
			StartCoroutine("MultiShake");
		}

		if(Multiplier == 17 && shakeChecks[15] == false && multiShakes[15] == false)
		{
			for(int i = 0; i < multiShakes.Length; i++)
			{
				multiShakes[i] = false;
			}
			multiShakes[15] = true;
			StartCoroutine("MultiShake");
		}

		if(Multiplier == 18 && shakeChecks[16] == false && multiShakes[16] == false)
		{
			for(int i = 0; i < multiShakes.Length; i++)
			{
				multiShakes[i] = false;
			}
			multiShakes[16] = true;
			StartCoroutine("MultiShake");
		}

		if(Multiplier == 19 && shakeChecks[17] == false && multiShakes[17] == false)
		{
			for(int i = 0; i < multiShakes.Length; i++)
			{
				multiShakes[i] = false;
			}
			multiShakes[17] = true;
			StartCoroutine("MultiShake");
		}

		if(Multiplier == 20 && shakeChecks[18] == false && multiShakes[18] == false)
		{
			for(int i = 0; i < multiShakes.Length; i++)
			{
				multiShakes[i] = false;
			}
			multiShakes[18] = true;
			StartCoroutine("MultiShake");
		}

	}
	
	/// <summary>
	/// Update the neck based on the song's current beat. This has to be done with material
	/// texture offsets.
	/// </summary>
	protected void UpdateNeckTextureOffset() 
	{
		Vector2 offset = GuitarNeckObject.GetComponent<Renderer>().material.GetTextureOffset("_MainTex");
		// This uses the same (beat - 0.5) / 6 term as the note position, so the neck texture
		// scrolls one sixth per beat and keeps pace with the notes.
		offset.y = 1.0f - (Player.GetCurrentBeat(false) - 0.5f) / 6f;
		GuitarNeckObject.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", offset);
	}
	
	/// <summary>
	/// Gets the neck move offset based on the Song's BPM.
	/// </summary>
	/// <returns>The neck move offset.</returns>
	protected float GetNeckMoveOffset()
	{
		// Example: 120 BPM at a 1/60 s frame gives 120 / 360 / 60 ≈ 0.0056 per frame.
		return Time.deltaTime * Player.Song.BeatsPerMinute * (1f / 360f);
	}
	
	/// <summary>
	/// Determines whether a note is in the hit zone.
	/// </summary>
	/// <param name="note">Note object.</param>
	/// <returns>true if in the hit zone, false otherwise.</returns>
	protected bool IsInHitZone(GameObject note)
	{
		// Both bounds are strict. With the position formula in UpdateNotePosition, z = 2.4 is 1.22
		// beats before note.Time and z = 0.95 is 0.785 beats before it, so a press counts only in
		// that window of about 0.43 beats.
		return note.transform.position.z < GetHitZoneBeginning() && note.transform.position.z > GetHitZoneEnd();
	}
	
	/// <summary>
	/// Gets the guitar neck length. This value assumes a symmetrical neck of the center pointed at the origin.
	/// </summary>
	/// <returns>The guitar neck's length.</returns>
	protected float GetGuitarNeckLength()
	{
		// Notes use this length to map neck position (0 to 1) onto z, so changing it shifts the
		// hit window in beats as well.
		return 2f * 10f;
	}
	
	#region Accessors
	
	/// <summary>
	/// Returns the color of the note for the guitar string at index. If the colors array is not yet
	/// initialized, the colors will be refreshed.
	/// </summary>
	/// <returns>The color.</returns>
	/// <param name="index">Guitar string index.</param>
	public Color GetColor(int index)
	{
		// Reading a colour before Start has run fills the array first. A lane with no StringButton
		// object found will throw inside UpdateColorsArray.
		if(Colors == null || Colors.Length != 5) 
		{
			UpdateColorsArray();
		}
	
		return Colors[index];	
	}
	
	/// <summary>
	/// Gets the score.
	/// </summary>
	/// <returns>Current score in the gameplay.</returns>
	public float GetScore()
	{
		return Score;
	}
	
	/// <summary>
	/// Gets the streak.
	/// </summary>
	/// <returns>Current streak.</returns>
	public float GetStreak()
	{
		return Streak;
	}
	
	/// <summary>
	/// Gets the maximum streak obtained.
	/// </summary>
	/// <returns>The maximum streak.</returns>
	public float GetMaximumStreak()
	{
		return MaxStreak;
	}
	
	/// <summary>
	/// Gets the total number notes hit.
	/// </summary>
	/// <returns>The number notes hit.</returns>
	public float GetNumNotesHit() 
	{
		return NumNotesHit;
	}
	
	/// <summary>
	/// Gets the total number notes missed.
	/// </summary>
	/// <returns>The number notes missed.</returns>
	public float GetNumNotesMissed()
	{
		return NumNotesMissed;
	}
	
	/// <summary>
	/// Lane index 0–3 maps to x = -2 to 1. Notes spawn at the far end of the neck (z = 20) and are
	/// moved on their first visible update.
	/// </summary>
	protected Vector3 GetStartPosition(int stringIndex)
	{
		// stringIndex - 2 places the lane between -2 and +2.
		return new Vector3(stringIndex - 2, 0, GetGuitarNeckLength()); // Lane width from -2 to 2.
	}
	
	#endregion

	#region GameObject Creation
	
	protected GameObject InstantiateNoteFromPrefab(int stringIndex) 
	{
		GameObject newGameObject = Instantiate(NotePrefab, GetStartPosition(stringIndex), Quaternion.identity);
		
		// Set the color.
		newGameObject.GetComponent<Renderer>().material.color = Colors[stringIndex];
		
		// Make it face correctly.
		newGameObject.transform.Rotate(new Vector3(-90.0f,0.0f,0.0f));
		
		return newGameObject;
	}
	
	protected GameObject CreateTrailObject(GameObject noteObject, Note note) 
	{
		if(note.Length == 0) 
		{
			// Notes with Length 0 get no trail object. Every lookup of the "Trail" child is
			// guarded by Length > 0.
			return null;
		}
		GameObject trail = GameObject.CreatePrimitive(PrimitiveType.Plane);
		Destroy(trail.GetComponent<MeshCollider>());
		// A Unity plane primitive is 10 units long, so a scale of 0.33 per beat makes about 3.3
		// units of trail per beat. Length 3 gives a scale of 0.99, about 9.9 units.
		float trailLength = .33f * note.Length;
		trail.transform.localScale = new Vector3(.03f, 1f, trailLength);
		trail.transform.parent = noteObject.transform;
		// Shifting by half the scaled length (-10 × 0.99 / 2 ≈ -4.95 for Length 3) puts one end of
		// the trail at the note rather than centring it there.
		trail.transform.localPosition = new Vector3(0, -10f * (trailLength) / 2, 0.01f);
		// The trail starts at one fifth of the lane colour. TrailHitRoutine switches it to the
		// full colour once the note is hit.
		trail.GetComponent<Renderer>().material.color = Colors[note.StringIndex] * 0.2f;
		trail.GetComponent<Renderer>().material.shader = Shader.Find("Self-Illumin/Diffuse");
		trail.GetComponent<Renderer>().enabled = false;
		trail.name = "Trail";
		// Layer 8 is for the notes
		trail.layer = 8;
		return trail;
	}
	#endregion
	
	#region Advanced Configuration
	
	/// <summary>
	/// Gets the hit zone z-coordinate at the start.
	/// </summary>
	/// <returns>The hit zone beginning.</returns>
	protected float GetHitZoneBeginning()
	{
		return 2.4f;
	}
	
	/// <summary>
	/// Gets the hit zone z-coordinate at the end of the window.
	/// </summary>
	/// <returns>The hit zone end.</returns>
	protected float GetHitZoneEnd()
	{
		return 0.95f;
	}
	
	#endregion

	#region End Song Options

	#region Song Over

	public void OnSongFinished()
	{
		// songFinished stops the popup and combo blocks in Update from firing again. Coins are
		// added before the result labels are written.
		songFinished = true;
		AddCoins();
		sounds.clip = endSound;
		sounds.Play();
		scoreGO.SetActive(false);
		streakGO.SetActive(false);
		streakNumGO.SetActive(false);
		graphicBack1.SetActive(false);
		multiGO.SetActive(false);
		completeGO.SetActive(true);
		comboPart.SetActive(true);
		pauseButton.SetActive(false);
		gameplayCam.SetActive(false);
		playerAnim.SetBool("dancing", false);
		camAnim.SetBool("SongEnd", true);
		// The song title shown is whatever was last stored under "_Song" in PlayerPrefs.
		songText.text = PlayerPrefs.GetString("_Song");

		// The win range is winDetermine ≤ % < clearDetermine, and the lose range is % ≤
		// loseDetermine and below winDetermine. A percentage outside both ranges leaves winText as
		// it was.
		if(percentageOfHitNotes >= winDetermine && percentageOfHitNotes < clearDetermine)
		{
			winText.text = "You Win!";
		}
		if(percentageOfHitNotes <= loseDetermine && percentageOfHitNotes < winDetermine)
		{
			winText.text = "You Lose!";
		}
		for(int i = 0; i < multiShakes.Length; i++)
		{
			multiShakes[i] = false;
		}
		for(int i = 0; i < shakeChecks.Length; i++)
		{
			shakeChecks[i] = false;
		}
		for(int i = 0; i < multiPopChecks.Length; i++)
		{
			multiPopChecks[i] = false;
		}

		labelScoreComp.text = Score.ToString("0");
		labelNotesComp.text = NumNotesHit.ToString("0") + " / " + totalNotes.ToString("0") + " (" + percentageOfHitNotes.ToString("0") + "%)";
		labelStreakComp.text = GetMaximumStreak().ToString("0");
	}
	#endregion



	#endregion

	#region Voice Calls

	public void VoiceStreak1()
	{
		// voiceChecks keeps the clip to one play per streak. Only the streak-zero reset in Update
		// clears it.
		if(voiceBools[0] == true && voiceChecks[0] == false)
		{
			sounds.clip = voices[0];
			sounds.Play();
			voiceBools[0] = false;
			voiceChecks[0] = true;
		}
	}

	public void VoiceStreak2()
	{
		if(voiceBools[1] == true && voiceChecks[1] == false)
		{
			sounds.clip = voices[1];
			sounds.Play();
			voiceBools[1] = false;
			voiceChecks[1] = true;
		}
	}

	public void VoiceStreak3()
	{
		if(voiceBools[2] == true && voiceChecks[2] == false)
		{
			sounds.clip = voices[2];
			sounds.Play();
			voiceBools[2] = false;
			voiceChecks[2] = true;
		}
	}

	public void VoiceStreak4()
	{
		if(voiceBools[3] == true && voiceChecks[3] == false)
		{
			sounds.clip = voices[3];
			sounds.Play();
			voiceBools[3] = false;
			voiceChecks[3] = true;
		}
	}

	public void VoiceStreak5()
	{
		if(voiceBools[4] == true && voiceChecks[4] == false)
		{
			sounds.clip = voices[4];
			sounds.Play();
			voiceBools[4] = false;
			voiceChecks[4] = true;
		}
	}

	public void VoiceStreak6()
	{
		if(voiceBools[5] == true && voiceChecks[5] == false)
		{
			sounds.clip = voices[5];
			sounds.Play();
			voiceBools[5] = false;
			voiceChecks[5] = true;
		}
	}

	#endregion

	#region Combo Shake

	/// <summary>
	/// This starts on every hit, by name. Overlapping runs only set the same animator bool on and
	/// off.
	/// </summary>
	public IEnumerator ComboShake()
	{
		comboAnim.SetBool ("CShake", true);
		yield return new WaitForSeconds (0.1f);
		comboAnim.SetBool ("CShake", false);
	}

	#endregion

	#region Multi Shake

	/// <summary>
	/// MultiShake indexes multiShakes, shakeChecks and multiPopChecks up to entry 19, so those
	/// arrays need at least 20 entries. At most one block runs per call, because only one
	/// multiShakes entry is true.
	/// </summary>
	public IEnumerator MultiShake()
	{
		if(multiShakes[0] == true && shakeChecks[0] == false && multiPopChecks[0] == false)
		{
			multiAnim.SetBool("Shake", true);
			yield return new WaitForSeconds(0.2f);
			multiAnim.SetBool("Shake", false);
			shakeChecks[0] = true;
			multiPop.SetActive(true);
			yield return new WaitForSeconds(multiPopWait);
			multiPop.SetActive(false);
			multiPopChecks[0] = true;
		}

		if(multiShakes[1] == true && shakeChecks[1] == false && multiPopChecks[1] == false)
		{
			multiAnim.SetBool("Shake", true);
			yield return new WaitForSeconds(0.2f);
			multiAnim.SetBool("Shake", false);
			shakeChecks[1] = true;
			multiPop.SetActive(true);
			yield return new WaitForSeconds(multiPopWait);
			multiPop.SetActive(false);
			multiPopChecks[1] = true;
		}

		if(multiShakes[2] == true && shakeChecks[2] == false && multiPopChecks[2] == false)
		{
			multiAnim.SetBool("Shake", true);
			yield return new WaitForSeconds(0.2f);
			multiAnim.SetBool("Shake", false);
			shakeChecks[2] = true;
			multiPop.SetActive(true);
			yield return new WaitForSeconds(multiPopWait);
			multiPop.SetActive(false);
			multiPopChecks[2] = true;
		}

		if(multiShakes[3] == true && shakeChecks[3] == false && multiPopChecks[3] == false)
		{
			multiAnim.SetBool("Shake", true);
			yield return new WaitForSeconds(0.2f);
			multiAnim.SetBool("Shake", false);
			shakeChecks[3] = true;
			multiPop.SetActive(true);
			yield return new WaitForSeconds(multiPopWait);
			multiPop.SetActive(false);
			multiPopChecks[3] = true;
		}

		if(multiShakes[4] == true && shakeChecks[4] == false && multiPopChecks[4] == false)
		{
			multiAnim.SetBool("Shake", true);
			yield return new WaitForSeconds(0.2f);
			multiAnim.SetBool("Shake", false);
			shakeChecks[4] = true;
			multiPop.SetActive(true);
			yield return new WaitForSeconds(multiPopWait);
			multiPop.SetActive(false);
			multiPopChecks[4] = true;
		}

		if(multiShakes[5] == true && shakeChecks[5] == false && multiPopChecks[5] == false)
		{
			multiAnim.SetBool("Shake", true);
			yield return new WaitForSeconds(0.2f);
			multiAnim.SetBool("Shake", false);
			shakeChecks[5] = true;
			multiPop.SetActive(true);
			yield return new WaitForSeconds(multiPopWait);
			multiPop.SetActive(false);
			multiPopChecks[5] = true;
		}

		if(multiShakes[6] == true && shakeChecks[6] == false && multiPopChecks[6] == false)
		{
			multiAnim.SetBool("Shake", true);
			yield return new WaitForSeconds(0.2f);
			multiAnim.SetBool("Shake", false);
			shakeChecks[6] = true;
			multiPop.SetActive(true);
			yield return new WaitForSeconds(multiPopWait);
			multiPop.SetActive(false);
			multiPopChecks[6] = true;
		}

		if(multiShakes[7] == true && shakeChecks[7] == false && multiPopChecks[7] == false)
		{
			multiAnim.SetBool("Shake", true);
			yield return new WaitForSeconds(0.2f);
			multiAnim.SetBool("Shake", false);
			shakeChecks[7] = true;
			multiPop.SetActive(true);
			yield return new WaitForSeconds(multiPopWait);
			multiPop.SetActive(false);
			multiPopChecks[7] = true;
		}

		if(multiShakes[8] == true && shakeChecks[8] == false && multiPopChecks[8] == false)
		{
			multiAnim.SetBool("Shake", true);
			yield return new WaitForSeconds(0.2f);
			multiAnim.SetBool("Shake", false);
			shakeChecks[8] = true;
			multiPop.SetActive(true);
			yield return new WaitForSeconds(multiPopWait);
			multiPop.SetActive(false);
			multiPopChecks[8] = true;
		}

		if(multiShakes[9] == true && shakeChecks[9] == false && multiPopChecks[9] == false)
		{
			multiAnim.SetBool("Shake", true);
			yield return new WaitForSeconds(0.2f);
			multiAnim.SetBool("Shake", false);
			shakeChecks[9] = true;
			multiPop.SetActive(true);
			yield return new WaitForSeconds(multiPopWait);
			multiPop.SetActive(false);
			multiPopChecks[9] = true;
		}

		if(multiShakes[10] == true && shakeChecks[10] == false && multiPopChecks[10] == false)
		{
			multiAnim.SetBool("Shake", true);
			yield return new WaitForSeconds(0.2f);
			multiAnim.SetBool("Shake", false);
			shakeChecks[10] = true;
			multiPop.SetActive(true);
			yield return new WaitForSeconds(multiPopWait);
			multiPop.SetActive(false);
			multiPopChecks[10] = true;
		}

		if(multiShakes[11] == true && shakeChecks[11] == false && multiPopChecks[11] == false)
		{
			multiAnim.SetBool("Shake", true);
			yield return new WaitForSeconds(0.2f);
			multiAnim.SetBool("Shake", false);
			shakeChecks[11] = true;
			multiPop.SetActive(true);
			yield return new WaitForSeconds(multiPopWait);
			multiPop.SetActive(false);
			multiPopChecks[11] = true;
		}

		if(multiShakes[12] == true && shakeChecks[12] == false && multiPopChecks[12] == false)
		{
			multiAnim.SetBool("Shake", true);
			yield return new WaitForSeconds(0.2f);
			multiAnim.SetBool("Shake", false);
			shakeChecks[12] = true;
			multiPop.SetActive(true);
			yield return new WaitForSeconds(multiPopWait);
			multiPop.SetActive(false);
			multiPopChecks[12] = true;
		}

		if(multiShakes[13] == true && shakeChecks[13] == false && multiPopChecks[13] == false)
		{
			multiAnim.SetBool("Shake", true);
			yield return new WaitForSeconds(0.2f);
			multiAnim.SetBool("Shake", false);
			shakeChecks[13] = true;
			multiPop.SetActive(true);
			yield return new WaitForSeconds(multiPopWait);
			multiPop.SetActive(false);
			multiPopChecks[13] = true;
		}

		if(multiShakes[14] == true && shakeChecks[14] == false && multiPopChecks[14] == false)
		{
			multiAnim.SetBool("Shake", true);
			yield return new WaitForSeconds(0.2f);
			multiAnim.SetBool("Shake", false);
			shakeChecks[14] = true;
			multiPop.SetActive(true);
			yield return new WaitForSeconds(multiPopWait);
			multiPop.SetActive(false);
			multiPopChecks[14] = true;
		}

		if(multiShakes[15] == true && shakeChecks[15] == false && multiPopChecks[15] == false)
		{
			multiAnim.SetBool("Shake", true);
			yield return new WaitForSeconds(0.2f);
			multiAnim.SetBool("Shake", false);
			shakeChecks[15] = true;
			multiPop.SetActive(true);
			yield return new WaitForSeconds(multiPopWait);
			multiPop.SetActive(false);
			multiPopChecks[15] = true;
		}

		if(multiShakes[16] == true && shakeChecks[16] == false && multiPopChecks[16] == false)
		{
			multiAnim.SetBool("Shake", true);
			yield return new WaitForSeconds(0.2f);
			multiAnim.SetBool("Shake", false);
			shakeChecks[16] = true;
			multiPop.SetActive(true);
			yield return new WaitForSeconds(multiPopWait);
			multiPop.SetActive(false);
			multiPopChecks[16] = true;
		}

		if(multiShakes[17] == true && shakeChecks[17] == false && multiPopChecks[17] == false)
		{
			multiAnim.SetBool("Shake", true);
			yield return new WaitForSeconds(0.2f);
			multiAnim.SetBool("Shake", false);
			shakeChecks[17] = true;
			multiPop.SetActive(true);
			yield return new WaitForSeconds(multiPopWait);
			multiPop.SetActive(false);
			multiPopChecks[17] = true;
		}

		if(multiShakes[18] == true && shakeChecks[18] == false && multiPopChecks[18] == false)
		{
			multiAnim.SetBool("Shake", true);
			yield return new WaitForSeconds(0.2f);
			multiAnim.SetBool("Shake", false);
			shakeChecks[18] = true;
			multiPop.SetActive(true);
			yield return new WaitForSeconds(multiPopWait);
			multiPop.SetActive(false);
			multiPopChecks[18] = true;
		}

		if(multiShakes[19] == true && shakeChecks[19] == false && multiPopChecks[19] == false)
		{
			multiAnim.SetBool("Shake", true);
			yield return new WaitForSeconds(0.2f);
			multiAnim.SetBool("Shake", false);
			shakeChecks[19] = true;
			multiPop.SetActive(true);
			yield return new WaitForSeconds(multiPopWait);
			multiPop.SetActive(false);
			multiPopChecks[19] = true;
		}
	}

	#endregion

	#region End Game Stats

	public void AddCoins()
	{
		// PlayerPrefs.GetInt returns 0 when "_Coins" is not stored yet. The coins added equal the
		// hit percentage, for example 92% adds 92 coins, and the same number is shown in
		// coinsWinText.
		tempCoins = PlayerPrefs.GetInt("_Coins");
		percentTemp = Mathf.RoundToInt(percentageOfHitNotes);
		tempCoins += percentTemp;
		PlayerPrefs.SetInt("_Coins", tempCoins);
		coinsWinText.text = percentageOfHitNotes.ToString();
	}

	#endregion

	/// <summary>
	/// Duration and fade are given in beats and converted with the song's BPM. The text stays fully
	/// visible for duration - fade beats, then its alpha falls linearly to 0.
	/// </summary>
	protected IEnumerator DisplayText(string text, float duration, float fade = 0) {
		GameObject guiTextObject = GameObject.Find("GUI Text");
		guiTextObject.GetComponent<GUIText>().text = text;
		Color newColor = guiTextObject.GetComponent<GUIText>().material.color;
		newColor.a = 1;
		guiTextObject.GetComponent<GUIText>().material.color = newColor;
		yield return new WaitForSeconds(MyMath.BeatsToSeconds(duration - fade, Player.Song.BeatsPerMinute));
		float fadeTime = MyMath.BeatsToSeconds(fade, Player.Song.BeatsPerMinute);
		float totalFadeTime = fadeTime;
		// If another DisplayText replaces the text, this fade stops. The clear below runs only if
		// the text is still this one, so a newer message is not wiped.
		while(fadeTime > 0.0f && guiTextObject.GetComponent<GUIText>().text == text) {
			newColor = guiTextObject.GetComponent<GUIText>().material.color;
			newColor.a = fadeTime / totalFadeTime;
			guiTextObject.GetComponent<GUIText>().material.color = newColor;
			fadeTime -= Time.deltaTime;
			yield return null;
		}
		if(guiTextObject.GetComponent<GUIText>().text == text) {
			guiTextObject.GetComponent<GUIText>().text = "";
		}
	}

	#endregion
}
