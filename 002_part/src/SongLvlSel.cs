/*
 * Drives a menu scene where the player picks a character, an outfit, a level, a song and a
 * difficulty before the "Loading" scene is opened. Each choice is kept twice: as public bool flags
 * on this component, and as strings in PlayerPrefs under keys such as "_Character", "_CharOutfit",
 * "_Level", "_Song" and "_Difficulty". Start reads those keys back to rebuild the outfit flags.
 * Most public methods come in pairs: a "Buff" method starts a coroutine by its string name, and
 * the coroutine waits a fixed time so an Animator clip can play before it calls the method that
 * does the work. Outfit setters only change flags; CharacterDetermine or CharacterDetermine2 turn
 * those flags into visible models.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Outfit and model indices are hard-coded, so the Inspector arrays need at least these lengths:
/// four Eri entries, three Akane, three Sensei and five Sakura. This holds for the bool arrays and
/// for both model sets. A shorter array throws IndexOutOfRangeException in Start or in the matching
/// setter.
/// </summary>
public class SongLvlSel : MonoBehaviour {

	//-----Instances-----
	public static SongLvlSel instance;

	//-----Objects-----

    [Header ("--------------Audio--------------")]
	public AudioSource buttonSounds;

    /// <summary>
    /// Scene references used below are assigned in the Inspector; none of them is looked up at
    /// runtime, so a missing reference fails only when the method that uses it runs.
    /// </summary>
    [Header ("-----------UI Elements----------")]

	[Header ("--------------GameObjects--------------")]
	public GameObject lvlGO;
	public GameObject songGO;
	public GameObject diffGO;
	public GameObject gameName1;
	public GameObject settings;

    /// <summary>
    /// ui2D and ui3D are swapped by Show2DUI and Show3DUI. There is a one-second stretch in the
    /// middle of the swap when neither is active.
    /// </summary>
    [Header("-----------UI Systems-----------")]
	public GameObject ui2D;
	public GameObject ui3D;

	[Header ("-----------Character Objects-----------")]
	public GameObject[] characters;
	public GameObject[] characters2;
	public GameObject charactersGO;
	public GameObject charactersGO2;
	/// <summary>
	/// charWarp and charWarp2 are switched on while models are hidden. The CharWarp coroutine turns
	/// charWarp off after 1 s, and CharWarp2 turns charWarp2 off after 1.5 s.
	/// </summary>
	public GameObject charWarp;
	public GameObject charWarp2;

    /// <summary>
    /// Each outfit panel must carry an Animator with "Enter" and "Exit" states. The Animator is
    /// fetched with GetComponent on every call, not cached.
    /// </summary>
    [Header("-----------Outfit UI-----------")]
	public GameObject eriOutfitSelect;
	public GameObject akaneOutfitSelect;
	public GameObject senseiOutfitSelect;
	public GameObject sakuraOutfitSelect;
	
	[Header ("-----------Character Select Menu Objects-----------")]
	public GameObject charSelMenuGO;

	/// <summary>
	/// Set 1 models. Entry n is shown by CharacterDetermine when the flag at the same index is
	/// true; for example, sakuraOutfit[3] shows sakuraOutfits[3].
	/// </summary>
	[Header ("-----------Outfit Objects-----------")]
	public GameObject[] eriOutfits;
	public GameObject[] akaneOutfits;
	public GameObject[] senseiOutfits;
	public GameObject[] sakuraOutfits;

	/// <summary>
	/// Set 2 models, shown by CharacterDetermine2. The hide loops in both Determine methods run
	/// over the set 1 length and index set 2 with the same counter, so each set 2 array needs at
	/// least as many entries as its set 1 partner.
	/// </summary>
	[Header ("-----------Outfit Objects 2-----------")]
	public GameObject[] eriOutfits2;
	public GameObject[] akaneOutfits2;
	public GameObject[] senseiOutfits2;
	public GameObject[] sakuraOutfits2;

	[Header ("-----------Accessories Objects-----------")]
	public GameObject[] eriAccess;
	public GameObject[] sakuraAccess;

	[Header ("-----------Accessories Objects 2-----------")]
	public GameObject[] eriAccess2;
	public GameObject[] sakuraAccess2;

	/// <summary>
	/// Each menu Animator below needs "Enter" and "Exit" states on layer 0. The exit coroutines
	/// wait one second after "Exit" before deactivating the menu.
	/// </summary>
	[Header ("-----------Level/Song/Difficulty-----------")]

	[Header ("--------------Animators--------------")]
	public Animator lvlSelect;
	public Animator songSelect;
	public Animator diffSelect;
	public Animator charSelect;
	public Animator settingsAnim;

	/// <summary>
	/// The camera Animator is driven only through three bool parameters: "Reset", "LvlSel" and
	/// "CharSelect". The names must match the controller exactly, or SetBool has no effect.
	/// </summary>
	[Header ("-----------Camera-----------")]
	public Animator mainCam;
		
	/// <summary>
	/// All centerGroup Animators receive "Enter" and "Exit" together. CameraReset inspects only
	/// element 0, so that element stands for the whole group and the array must not be empty.
	/// </summary>
	[Header ("-----------Menu Buttons-----------")]
	public Animator[] centerGroup;

	/// <summary>
	/// Shows the "_Coins" PlayerPrefs integer. It is refreshed only when UpdateCoins is called.
	/// </summary>
	[Header ("-----------Texts-----------")]
	public Text coinsText;

	/// <summary>
	/// The four character flags are set one-hot by the CharXSetWait coroutines, at the same moment
	/// "_Character" is written.
	/// </summary>
	[Header ("--------------Bools--------------")]
	
	[Header ("-----------Character-----------")]
	public bool eri;
	public bool akane;
	public bool sensei;
	public bool sakura;

	/// <summary>
	/// Every outfit setter clears all four arrays before setting one entry, so after any setter at
	/// most one flag is true across all characters. The index matches the number inside the
	/// "_CharOutfit" string; for example, "eriOutfit[2]" corresponds to eriOutfit[2].
	/// </summary>
	[Header ("-----------Character Outfits-----------")]
	public bool[] eriOutfit;
	public bool[] akaneOutfit;
	public bool[] senseiOutfit;
	public bool[] sakuraOutfit;

	/// <summary>
	/// Level flags are one-hot: each XOn method sets its own flag, clears the other five and writes
	/// the level name to "_Level".
	/// </summary>
	[Header ("-----------Levels-----------")]
	public bool nightClub;
	public bool bar;
	public bool beach;
	public bool streets;
	public bool downtown;
	public bool schoolClass;

	/// <summary>
	/// Song flags are not one-hot. A song method sets only its own flag, and only ResetSong clears
	/// them, while "_Song" always holds the latest pick.
	/// </summary>
	[Header ("-----------Songs-----------")]
	public bool game;
	public bool sakaiNo;
	public bool oneTwoNoThree;

	/// <summary>
	/// Difficulty flags are one-hot, mirrored by the "_Difficulty" string.
	/// </summary>
	[Header ("-----------Difficulty-----------")]
	public bool easy;
	public bool medium ;
	public bool hard;
	public bool insane;

	[Header ("-----------Handler-----------")]
	public bool songStart;
	
	//-----------//___Instances_AKA_Awakers___//-----------//

	void Awake()
	{
		// Other scripts reach this component through the static field. Assigning it in Awake makes
		// it available before any Start runs; if more than one instance exists, the last Awake
		// wins.
		instance = this;
	}
	
	//-----------//___Start-Up___//-----------//
	void Start()
	{
		// Runs before the resets below; it only touches the coin text, so the order has no effect
		// on the flags.
		UpdateCoins ();

		// Every scene start begins with no difficulty, character, level or song flag set. The
		// character and outfit flags are then rebuilt from PlayerPrefs below.
		easy = false;
		medium = false;
		hard = false;
		insane = false;

		eri = false;
		akane = false;
		sensei = false;
		sakura = false;

		nightClub = false;
		bar = false;
		beach = false;
		streets = false;
		downtown = false;
		schoolClass = false;

		game = false;
        songStart = false;

        // Clears the saved song, level and difficulty so choices from an earlier visit are not
        // carried into the next launch. "_Character" and "_CharOutfit" are kept.
        PlayerPrefs.SetString ("_Song", string.Empty);
		PlayerPrefs.SetString ("_Level", string.Empty);
		PlayerPrefs.SetString ("_Difficulty", string.Empty);

		// Clearing all outfit flags first lets the checks below set at most one entry, because
		// "_CharOutfit" holds a single string.
		for (int a = 0; a < eriOutfit.Length; a++) {
			eriOutfit [a] = false;
		}

		for (int b = 0; b < akaneOutfit.Length; b++) {
			akaneOutfit [b] = false;
		}

		for (int c = 0; c < senseiOutfit.Length; c++) {
			senseiOutfit [c] = false;
		}

		for (int d = 0; d < sakuraOutfit.Length; d++) {
			sakuraOutfit [d] = false;
		}

		// Eri's outfits are restored with no purchase check. The match is an exact string
		// comparison, so the literal must equal what the CharEriOutfitNSet methods write.
		if (PlayerPrefs.GetString ("_CharOutfit") == "eriOutfit[0]") {
			eriOutfit [0] = true;
			eri = true;
		}

		if (PlayerPrefs.GetString ("_CharOutfit") == "eriOutfit[1]") {
			eriOutfit [1] = true;
			eri = true;
		}

		if (PlayerPrefs.GetString ("_CharOutfit") == "eriOutfit[2]") {
			eriOutfit [2] = true;
			eri = true;
		}

		if (PlayerPrefs.GetString ("_CharOutfit") == "eriOutfit[3]") {
			eriOutfit [3] = true;
			eri = true;
		}

		// Akane's saved outfit is restored only when "AkaneBuy" is exactly "true". Otherwise, if
		// Akane was the saved character, the else branch falls back to Eri.
		if (PlayerPrefs.GetString ("AkaneBuy") == "true") {
			if (PlayerPrefs.GetString ("_CharOutfit") == "akaneOutfit[0]") {
				akaneOutfit [0] = true;
				akane = true;
			}

			if (PlayerPrefs.GetString ("_CharOutfit") == "akaneOutfit[1]") {
				akaneOutfit [1] = true;
				akane = true;
			}

			if (PlayerPrefs.GetString ("_CharOutfit") == "akaneOutfit[2]") {
				akaneOutfit [2] = true;
				akane = true;
			}
		} else if (PlayerPrefs.GetString ("_Character") == "Akane") {
			
			// Fallback for a saved character that is not bought. All character flags are cleared,
			// "_Character" is rewritten as "Eri" and eri is set.
			eri = false;
			akane = false;
			sensei = false;
			sakura = false;

			// The outfit string is rewritten only when it equals "akaneOutfit[0]". Any other saved
			// value is left in "_CharOutfit", and no outfit flag is set, so eri ends true with
			// every eriOutfit entry false.
			if (PlayerPrefs.GetString ("_CharOutfit") == "akaneOutfit[0]") {
				PlayerPrefs.SetString ("_CharOutfit", "eriOutfit[0]");
				eriOutfit [0] = true;
			}

			PlayerPrefs.SetString ("_Character", "Eri");
			eri = true;

		}

		// Same gating as Akane, keyed on "SenseiBuy" and the "Sensei" character name.
		if (PlayerPrefs.GetString ("SenseiBuy") == "true") {
			if (PlayerPrefs.GetString ("_CharOutfit") == "senseiOutfit[0]") {
				senseiOutfit [0] = true;
				sensei = true;
			}

			if (PlayerPrefs.GetString ("_CharOutfit") == "senseiOutfit[1]") {
				senseiOutfit [1] = true;
				sensei = true;
			}

			if (PlayerPrefs.GetString ("_CharOutfit") == "senseiOutfit[2]") {
				senseiOutfit [2] = true;
				sensei = true;
			}
		} else if (PlayerPrefs.GetString ("_Character") == "Sensei") {

			eri = false;
			akane = false;
			sensei = false;
			sakura = false;

			// Here the rewrite to "eriOutfit[0]" happens only when the saved outfit is
			// "senseiOutfit[2]"; other Sensei outfit strings stay in PlayerPrefs unchanged.
			if (PlayerPrefs.GetString ("_CharOutfit") == "senseiOutfit[2]") {
				PlayerPrefs.SetString ("_CharOutfit", "eriOutfit[0]");
				eriOutfit [0] = true;
			}

			PlayerPrefs.SetString ("_Character", "Eri");
			eri = true;
		}

		// Sakura has five outfits, checked one by one, gated on "SakuraBuy".
		if (PlayerPrefs.GetString ("SakuraBuy") == "true") {
			if (PlayerPrefs.GetString ("_CharOutfit") == "sakuraOutfit[0]") {
				sakuraOutfit [0] = true;
				sakura = true;
			}

			if (PlayerPrefs.GetString ("_CharOutfit") == "sakuraOutfit[1]") {
				sakuraOutfit [1] = true;
				sakura = true;
			}

			if (PlayerPrefs.GetString ("_CharOutfit") == "sakuraOutfit[2]") {
				sakuraOutfit [2] = true;
				sakura = true;
			}

			if (PlayerPrefs.GetString ("_CharOutfit") == "sakuraOutfit[3]") {
				sakuraOutfit [3] = true;
				sakura = true;
			}

			if (PlayerPrefs.GetString ("_CharOutfit") == "sakuraOutfit[4]") {
				sakuraOutfit [4] = true;
				sakura = true;
			}
		} else if (PlayerPrefs.GetString ("_Character") == "Sakura") {
			
			eri = false;
			akane = false;
			sensei = false;
			sakura = false;

			// Rewrites to Eri's first outfit only when the saved Sakura outfit is
			// "sakuraOutfit[2]".
			if (PlayerPrefs.GetString ("_CharOutfit") == "sakuraOutfit[2]") {
				PlayerPrefs.SetString ("_CharOutfit", "eriOutfit[0]");
				eriOutfit [0] = true;
			}

			PlayerPrefs.SetString ("_Character", "Eri");
			eri = true;
		}
	}

	public void UpdateCoins()
	{
		// PlayerPrefs.GetInt returns 0 when "_Coins" has never been written, so a fresh install
		// shows 0.
		coinsText.text = PlayerPrefs.GetInt ("_Coins").ToString();
	}

	//-----------//___Functions___//-----------//

	public void CameraReset()
	{
		// If the first menu button's layer-0 state is "Exit", the buttons are treated as hidden
		// and are brought back in. That return starts about 1.5 s later, through
		// OpenMainCenterWait.
		if (centerGroup [0].GetCurrentAnimatorStateInfo (0).IsName ("Exit")) {
            OpenMainCenterBuff();
		}

        // Coroutines here are started by their method name as a string. Renaming a coroutine
        // without updating its string stops it from starting, and the compiler does not report
        // this.
        StartCoroutine("CameraResetWait");
    }

    public IEnumerator CameraResetWait()
    {
        // After 0.8 s the camera is sent to its reset state and both menu camera bools are
        // cleared. This gives the buttons' exit animation time to run first.
        yield return new WaitForSeconds(0.8f);
        mainCam.SetBool("Reset", true);
        mainCam.SetBool("LvlSel", false);
        mainCam.SetBool("CharSelect", false);
        // Clears "Reset" 1.0 s later, so "Reset" is true from about 0.8 s to 1.8 s after
        // CameraReset is called.
        CameraResetOff();
    }

	public void CameraResetOff()
	{
        StartCoroutine("CameraResetBuff");
    }

    public IEnumerator CameraResetBuff()
    {
        yield return new WaitForSeconds(1.0f);
        mainCam.SetBool("Reset", false);
    }

    public void LaunchGameBuff()
    {
        StartCoroutine("LaunchGameWait");
    }

    public IEnumerator LaunchGameWait()
    {
        // The 2 s delay lets menu exit animations finish before the scene changes.
        yield return new WaitForSeconds(2);
        LaunchGame();
    }

    public void LaunchGame()
	{
        // Loads the scene named "Loading", which must be in the build's scene list. The chosen
        // values reach the next scene only through PlayerPrefs.
        Application.LoadLevel("Loading");
    }

    //-----------//___Audio___//-----------//

    public void UIClick(AudioClip clip)
    {
        // Replacing the clip and calling Play restarts the single AudioSource, so a new click cuts
        // off any sound still playing.
        buttonSounds.clip = clip;
        buttonSounds.Play();
    }

    public void Show2DUI()
    {
        StartCoroutine("Show2DUIWait");
    }

    public IEnumerator Show2DUIWait()
    {
        // Timeline: at 1 s the 3D UI is hidden and at 2 s the 2D UI is shown, so nothing from
        // either is visible between 1 s and 2 s.
        yield return new WaitForSeconds(1);
        ui3D.SetActive(false);
        yield return new WaitForSeconds(1);
        ui2D.SetActive(true);
    }

    public void Show3DUI()
    {
        StartCoroutine("Show3DUIWait");
    }

    public IEnumerator Show3DUIWait()
    {
        // Mirror of Show2DUIWait: at 1 s the 2D UI is hidden and at 2 s the 3D UI is shown.
        yield return new WaitForSeconds(1);
        ui2D.SetActive(false);
        yield return new WaitForSeconds(1);
        ui3D.SetActive(true); 
    }

    //-----Buttons-----

    public void CloseMainCenter()
    {
        // Starts each button's "Exit" clip at once, with no delay and no deactivation.
        for (int a = 0; a < centerGroup.Length; a++)
        {
            centerGroup [a].Play ("Exit");
        }
    }

    public void OpenMainCenterBuff()
    {
        StartCoroutine("OpenMainCenterWait");
    }

    public IEnumerator OpenMainCenterWait()
    {
        // Closing the settings runs in parallel. Settings deactivate at 1 s and the buttons enter
        // at 1.5 s, so the two animations do not overlap.
        StartCoroutine("CloseSettings");
        yield return new WaitForSeconds(1.5f);

        OpenMainCenter ();
    }

	public void OpenMainCenter()
	{
		// Plays "Enter" on every button Animator. The buttons stay active throughout, because only
		// the clip changes.
		for (int a = 0; a < centerGroup.Length; a++)
		{
			centerGroup [a].Play ("Enter");
		}
	}

    public IEnumerator CloseSettings()
    {
        // The exit clip plays before the object is deactivated; deactivating first would stop the
        // Animator before the clip is seen.
        settingsAnim.Play("Exit");
        yield return new WaitForSeconds(1);
        settings.SetActive(false);
    }

	public void CharacterDetermine()
	{
		// Hides every model in both sets before showing any, so calling this after a set 2 display
		// also clears set 2.
		for (int a = 0; a < eriOutfits.Length; a++) {
			eriOutfits [a].SetActive (false);
			eriOutfits2 [a].SetActive (false);
		}

		for (int b = 0; b < akaneOutfits.Length; b++) {
			akaneOutfits [b].SetActive (false);
			akaneOutfits2 [b].SetActive (false);
		}

		for (int c = 0; c < senseiOutfits.Length; c++) {
			senseiOutfits [c].SetActive (false);
			senseiOutfits2 [c].SetActive (false);
		}

		for (int d = 0; d < sakuraOutfits.Length; d++) {
			sakuraOutfits [d].SetActive (false);
			sakuraOutfits2 [d].SetActive (false);
		}

		// Each outfit flag is checked on its own. Because the setters leave at most one flag true,
		// at most one set 1 model ends up active.
		if (eriOutfit[0] == true) {
			eriOutfits [0].SetActive (true);
		}

		if (eriOutfit[1] == true) {
			eriOutfits [1].SetActive (true);
		}

		if (eriOutfit[2] == true) {
			eriOutfits [2].SetActive (true);
		}

		if (eriOutfit[3] == true) {
			eriOutfits [3].SetActive (true);
		}

		if (akaneOutfit[0] == true) {
			akaneOutfits [0].SetActive (true);
		}

		if (akaneOutfit[1] == true) {
			akaneOutfits [1].SetActive (true);
		}

		if (akaneOutfit[2] == true) {
			akaneOutfits [2].SetActive (true);
		}

		if (senseiOutfit[0] == true) {
			senseiOutfits [0].SetActive (true);
		}

		if (senseiOutfit[1] == true) {
			senseiOutfits [1].SetActive (true);
		}

		if (senseiOutfit[2] == true) {
			senseiOutfits [2].SetActive (true);
		}

		if (sakuraOutfit[0] == true) {
			sakuraOutfits [0].SetActive (true);
		}

		if (sakuraOutfit[1] == true) {
			sakuraOutfits [1].SetActive (true);
		}

		if (sakuraOutfit[2] == true) {
			sakuraOutfits [2].SetActive (true);
		}

		if (sakuraOutfit[3] == true) {
			sakuraOutfits [3].SetActive (true);
		}

		if (sakuraOutfit[4] == true) {
			sakuraOutfits [4].SetActive (true);
		}
	}

	public void CharacterDetermine2()
	{
		// Same hide-all step as CharacterDetermine; only the set shown afterwards differs.
		for (int a = 0; a < eriOutfits.Length; a++) {
			eriOutfits [a].SetActive (false);
			eriOutfits2 [a].SetActive (false);
		}

		for (int b = 0; b < akaneOutfits.Length; b++) {
			akaneOutfits [b].SetActive (false);
			akaneOutfits2 [b].SetActive (false);
		}

		for (int c = 0; c < senseiOutfits.Length; c++) {
			senseiOutfits [c].SetActive (false);
			senseiOutfits2 [c].SetActive (false);
		}

		for (int d = 0; d < sakuraOutfits.Length; d++) {
			sakuraOutfits [d].SetActive (false);
			sakuraOutfits2 [d].SetActive (false);
		}

		// Shows the set 2 model for each true flag, using the same index mapping as set 1.
		if (eriOutfit[0] == true) {
			eriOutfits2 [0].SetActive (true);
		}

		if (eriOutfit[1] == true) {
			eriOutfits2 [1].SetActive (true);
		}

		if (eriOutfit[2] == true) {
			eriOutfits2 [2].SetActive (true);
		}

		if (eriOutfit[3] == true) {
			eriOutfits2 [3].SetActive (true);
		}

		if (akaneOutfit[0] == true) {
			akaneOutfits2 [0].SetActive (true);
		}

		if (akaneOutfit[1] == true) {
			akaneOutfits2 [1].SetActive (true);
		}

		if (akaneOutfit[2] == true) {
			akaneOutfits2 [2].SetActive (true);
		}

		if (senseiOutfit[0] == true) {
			senseiOutfits2 [0].SetActive (true);
		}

		if (senseiOutfit[1] == true) {
			senseiOutfits2 [1].SetActive (true);
		}

		if (senseiOutfit[2] == true) {
			senseiOutfits2 [2].SetActive (true);
		}

		if (sakuraOutfit[0] == true) {
			sakuraOutfits2 [0].SetActive (true);
		}

		if (sakuraOutfit[1] == true) {
			sakuraOutfits2 [1].SetActive (true);
		}

		if (sakuraOutfit[2] == true) {
			sakuraOutfits2 [2].SetActive (true);
		}

		if (sakuraOutfit[3] == true) {
			sakuraOutfits2 [3].SetActive (true);
		}

		if (sakuraOutfit[4] == true) {
			sakuraOutfits2 [4].SetActive (true);
		}
	}

	public void CharacterOutfitCallBuff()
	{
		// The three Buff variants differ only in delay before the outfit panel opens: 0.5 s, 1.5 s
		// and 2 s.
		StartCoroutine("CharacterOutfitCallWait");
	}
    
    public IEnumerator CharacterOutfitCallWait()
    {
        yield return new WaitForSeconds(0.5f);
        CharacterOutfitUIDetermine();
    }

    public void CharacterOutfitCallBuffMedium()
	{
		StartCoroutine("CharacterOutfitCallWaitMedium");
    }
    
    public IEnumerator CharacterOutfitCallWaitMedium()
    {
        yield return new WaitForSeconds(1.5f);
        CharacterOutfitUIDetermine();
    }

    public void CharacterOutfitCallBuffLong()
	{
		StartCoroutine("CharacterOutfitCallWaitLong");
    }
    
    public IEnumerator CharacterOutfitCallWaitLong()
    {
        yield return new WaitForSeconds(2);
        CharacterOutfitUIDetermine();
    }

    public void CharacterOutfitUIDetermine()
    {
        // Eri's panel opens whenever she is the saved character. The other three also need their
        // purchase key to read "true". Since "_Character" holds one value, at most one panel opens
        // per call.
        if (PlayerPrefs.GetString("_Character") == "Eri")
        {
            eriOutfitSelect.SetActive(true);
            eriOutfitSelect.GetComponent<Animator>().Play("Enter");
        }

        // An unbought Akane opens no panel even when "_Character" is "Akane".
        if (PlayerPrefs.GetString("_Character") == "Akane" && PlayerPrefs.GetString("AkaneBuy") == "true")
        {
            akaneOutfitSelect.SetActive(true);
            akaneOutfitSelect.GetComponent<Animator>().Play("Enter");
        }

        if (PlayerPrefs.GetString("_Character") == "Sensei" && PlayerPrefs.GetString("SenseiBuy") == "true")
        {
            senseiOutfitSelect.SetActive(true);
            senseiOutfitSelect.GetComponent<Animator>().Play("Enter");
        }

        if (PlayerPrefs.GetString("_Character") == "Sakura" && PlayerPrefs.GetString("SakuraBuy") == "true")
        {
            sakuraOutfitSelect.SetActive(true);
            sakuraOutfitSelect.GetComponent<Animator>().Play("Enter");
        }
    }

    public void CharacterOutfitUIOFFDetermine()
    {
        // Plays "Exit" only on the current character's panel, and only if that panel is active.
        if (PlayerPrefs.GetString("_Character") == "Eri" && eriOutfitSelect.active == true)
        {
            eriOutfitSelect.GetComponent<Animator>().Play("Exit");
        }

        if (PlayerPrefs.GetString("_Character") == "Akane" && akaneOutfitSelect.active == true)
        {
            akaneOutfitSelect.GetComponent<Animator>().Play("Exit");
        }

        if (PlayerPrefs.GetString("_Character") == "Sensei" && senseiOutfitSelect.active == true)
        {
            senseiOutfitSelect.GetComponent<Animator>().Play("Exit");
        }

        if (PlayerPrefs.GetString("_Character") == "Sakura" && sakuraOutfitSelect.active == true)
        {
            sakuraOutfitSelect.GetComponent<Animator>().Play("Exit");
        }

        // Deactivation is deferred by 1 s so the exit clip started above can run.
        CharacterOutfitUIOFFBuff();
    }

    public void CharacterOutfitUIOFFBuff()
    {
        StartCoroutine("CharacterOutfitUIOFFWait");
    }
    
    public IEnumerator CharacterOutfitUIOFFWait()
    {
        yield return new WaitForSeconds(1);

        // After 1 s the current character's panel, if it is still active, is left active, and the
        // other three panels are switched off.
        if (PlayerPrefs.GetString("_Character") == "Eri" && eriOutfitSelect.active == true)
        {
            akaneOutfitSelect.SetActive(false);
            senseiOutfitSelect.SetActive(false);
            sakuraOutfitSelect.SetActive(false);
        }

        if (PlayerPrefs.GetString("_Character") == "Akane" && akaneOutfitSelect.active == true)
        {
            eriOutfitSelect.SetActive(false);
            senseiOutfitSelect.SetActive(false);
            sakuraOutfitSelect.SetActive(false);
        }

        if (PlayerPrefs.GetString("_Character") == "Sensei" && senseiOutfitSelect.active == true)
        {
            eriOutfitSelect.SetActive(false);
            akaneOutfitSelect.SetActive(false);
            sakuraOutfitSelect.SetActive(false);
        }

        if (PlayerPrefs.GetString("_Character") == "Sakura" && sakuraOutfitSelect.active == true)
        {
            eriOutfitSelect.SetActive(false);
            akaneOutfitSelect.SetActive(false);
            senseiOutfitSelect.SetActive(false);
        }

        // When "_Character" holds the cleared value written by CharacterClear, all four panels are
        // switched off.
        if (PlayerPrefs.GetString("_Character") == string.Empty)
        {
            eriOutfitSelect.SetActive(false);
            akaneOutfitSelect.SetActive(false);
            senseiOutfitSelect.SetActive(false);
            sakuraOutfitSelect.SetActive(false);
        }
    }

	public void CharEriOutfit1SetBuff()
	{
		StartCoroutine("CharEriOutfit1SetWait");
    }
    
    public IEnumerator CharEriOutfit1SetWait()
    {
        // One-second delay before the outfit flags change; every CharXOutfitNSetWait uses the same
        // delay.
        yield return new WaitForSeconds(1f);
        CharEriOutfit1Set();
    }

    /// <summary>
    /// Outfit setters change only the bool flags and "_CharOutfit". They do not touch the character
    /// flags, "_Character" or any model, so a later CharacterDetermine or CharacterDetermine2 call
    /// is what shows the result.
    /// </summary>
    public void CharEriOutfit1Set()
	{
		for (int a = 0; a < eriOutfit.Length; a++) {
			eriOutfit [a] = false;
		}

		for (int b = 0; b < akaneOutfit.Length; b++) {
			akaneOutfit [b] = false;
		}

		for (int c = 0; c < senseiOutfit.Length; c++) {
			senseiOutfit [c] = false;
		}

		for (int d = 0; d < sakuraOutfit.Length; d++) {
			sakuraOutfit [d] = false;
		}

		// The string written here is what Start compares against on the next scene load.
		PlayerPrefs.SetString ("_CharOutfit", "eriOutfit[0]");
		eriOutfit [0] = true;
		eriOutfit [1] = false;
		eriOutfit [2] = false;
		eriOutfit [3] = false;
	}

	public void CharEriOutfit2SetBuff()
	{
		StartCoroutine("CharEriOutfit2SetWait");
    }
    
    public IEnumerator CharEriOutfit2SetWait()
    {
        yield return new WaitForSeconds(1f);
        CharEriOutfit2Set();
    }

    /// <summary>
    /// Same pattern as CharEriOutfit1Set, for Eri outfit index 1.
    /// </summary>
    public void CharEriOutfit2Set()
	{
		for (int a = 0; a < eriOutfit.Length; a++) {
			eriOutfit [a] = false;
		}

		for (int b = 0; b < akaneOutfit.Length; b++) {
			akaneOutfit [b] = false;
		}

		for (int c = 0; c < senseiOutfit.Length; c++) {
			senseiOutfit [c] = false;
		}

		for (int d = 0; d < sakuraOutfit.Length; d++) {
			sakuraOutfit [d] = false;
		}

		PlayerPrefs.SetString ("_CharOutfit", "eriOutfit[1]");
		eriOutfit [0] = false;
		eriOutfit [1] = true;
		eriOutfit [2] = false;
		eriOutfit [3] = false;
	}

	public void CharEriOutfit3SetBuff()
	{
		StartCoroutine("CharEriOutfit3SetWait");
    }
    
    public IEnumerator CharEriOutfit3SetWait()
    {
        yield return new WaitForSeconds(1f);
        CharEriOutfit3Set();
    }

    /// <summary>
    /// Same pattern, for Eri outfit index 2.
    /// </summary>
    public void CharEriOutfit3Set()
	{
		for (int a = 0; a < eriOutfit.Length; a++) {
			eriOutfit [a] = false;
		}

		for (int b = 0; b < akaneOutfit.Length; b++) {
			akaneOutfit [b] = false;
		}

		for (int c = 0; c < senseiOutfit.Length; c++) {
			senseiOutfit [c] = false;
		}

		for (int d = 0; d < sakuraOutfit.Length; d++) {
			sakuraOutfit [d] = false;
		}

		PlayerPrefs.SetString ("_CharOutfit", "eriOutfit[2]");
		eriOutfit [0] = false;
		eriOutfit [1] = false;
		eriOutfit [2] = true;
		eriOutfit [3] = false;
	}

	public void CharEriOutfit4SetBuff()
	{
		StartCoroutine("CharEriOutfit4SetWait");
    }
    
    public IEnumerator CharEriOutfit4SetWait()
    {
        yield return new WaitForSeconds(1f);
        CharEriOutfit4Set();
    }

    /// <summary>
    /// Same pattern, for Eri outfit index 3.
    /// </summary>
    public void CharEriOutfit4Set()
	{
		for (int a = 0; a < eriOutfit.Length; a++) {
			eriOutfit [a] = false;
		}

		for (int b = 0; b < akaneOutfit.Length; b++) {
			akaneOutfit [b] = false;
		}

		for (int c = 0; c < senseiOutfit.Length; c++) {
			senseiOutfit [c] = false;
		}

		for (int d = 0; d < sakuraOutfit.Length; d++) {
			sakuraOutfit [d] = false;
		}

		PlayerPrefs.SetString ("_CharOutfit", "eriOutfit[3]");
		eriOutfit [0] = false;
		eriOutfit [1] = false;
		eriOutfit [2] = false;
		eriOutfit [3] = true;
	}

	public void CharEriSetBuff()
	{
		StartCoroutine("CharEriSetWait");
    }
    
    public IEnumerator CharEriSetWait()
    {
        // Timeline: at 0.1 s "_Character" becomes "Eri" and the character flags turn one-hot; at
        // 0.4 s CharEriSet resets the model and outfit.
        yield return new WaitForSeconds(0.1f);
        PlayerPrefs.SetString("_Character", "Eri");
        eri = true;
        akane = false;
        sakura = false;
        sensei = false;
        yield return new WaitForSeconds(0.3f);
        CharEriSet();
    }

    public void CharEriSet()
	{
		// Hides only set 1 models. Set 2 is left as it was.
		for (int a = 0; a < eriOutfits.Length; a++) {
			eriOutfits [a].SetActive (false);
		}

		for (int b = 0; b < akaneOutfits.Length; b++) {
			akaneOutfits [b].SetActive (false);
		}

		for (int c = 0; c < senseiOutfits.Length; c++) {
			senseiOutfits [c].SetActive (false);
		}

		for (int d = 0; d < sakuraOutfits.Length; d++) {
			sakuraOutfits [d].SetActive (false);
		}

		// Choosing Eri always shows her first outfit model, whatever outfit was saved before.
		eriOutfits [0].SetActive (true);

		for (int a = 0; a < eriOutfit.Length; a++) {
			eriOutfit [a] = false;
		}

		for (int b = 0; b < akaneOutfit.Length; b++) {
			akaneOutfit [b] = false;
		}

		for (int c = 0; c < senseiOutfit.Length; c++) {
			senseiOutfit [c] = false;
		}

		for (int d = 0; d < sakuraOutfit.Length; d++) {
			sakuraOutfit [d] = false;
		}

		// Resets the outfit flag and saved string to Eri's first outfit, matching the model just
		// shown.
		eriOutfit [0] = true;
		PlayerPrefs.SetString ("_CharOutfit", "eriOutfit[0]");

		// Changes the enabled state of UIButton components on CoinSystem.instance's purchase
		// entries. Eri's entry is disabled and every other character's two entries are enabled.
		CoinSystem.instance.eriCharPurUI [0].GetComponent<UIButton> ().enabled = false;
		CoinSystem.instance.akaneCharPurUI [0].GetComponent<UIButton> ().enabled = true;
		CoinSystem.instance.akaneCharPurUI [1].GetComponent<UIButton> ().enabled = true;
		CoinSystem.instance.senseiCharPurUI [0].GetComponent<UIButton> ().enabled = true;
		CoinSystem.instance.senseiCharPurUI [1].GetComponent<UIButton> ().enabled = true;
		CoinSystem.instance.sakuraCharPurUI [0].GetComponent<UIButton> ().enabled = true;
		CoinSystem.instance.sakuraCharPurUI [1].GetComponent<UIButton> ().enabled = true;
	}

	public void CharAkaneOutfit1SetBuff()
	{
		StartCoroutine("CharAkaneOutfit1SetWait");
    }
    
    public IEnumerator CharAkaneOutfit1SetWait()
    {
        yield return new WaitForSeconds(1f);
        CharAkaneOutfit1Set();
    }

    /// <summary>
    /// Same pattern as the Eri outfit setters; Akane has three outfits, indices 0 to 2.
    /// </summary>
    public void CharAkaneOutfit1Set()
	{
		for (int a = 0; a < eriOutfit.Length; a++) {
			eriOutfit [a] = false;
		}

		for (int b = 0; b < akaneOutfit.Length; b++) {
			akaneOutfit [b] = false;
		}

		for (int c = 0; c < senseiOutfit.Length; c++) {
			senseiOutfit [c] = false;
		}

		for (int d = 0; d < sakuraOutfit.Length; d++) {
			sakuraOutfit [d] = false;
		}

		PlayerPrefs.SetString ("_CharOutfit", "akaneOutfit[0]");
		akaneOutfit [0] = true;
		akaneOutfit [1] = false;
		akaneOutfit [2] = false;
	}

    public void CharAkaneOutfit2SetBuff()
	{
		StartCoroutine("CharAkaneOutfit2SetWait");
    }
    
    public IEnumerator CharAkaneOutfit2SetWait()
    {
        yield return new WaitForSeconds(1f);
        CharAkaneOutfit2Set();
    }

    /// <summary>
    /// Akane outfit index 1.
    /// </summary>
    public void CharAkaneOutfit2Set ()
	{
		for (int a = 0; a < eriOutfit.Length; a++) {
			eriOutfit [a] = false;
		}

		for (int b = 0; b < akaneOutfit.Length; b++) {
			akaneOutfit [b] = false;
		}

		for (int c = 0; c < senseiOutfit.Length; c++) {
			senseiOutfit [c] = false;
		}

		for (int d = 0; d < sakuraOutfit.Length; d++) {
			sakuraOutfit [d] = false;
		}

		PlayerPrefs.SetString ("_CharOutfit", "akaneOutfit[1]");
		akaneOutfit [0] = false;
		akaneOutfit [1] = true;
		akaneOutfit [2] = false;
	}

    public void CharAkaneOutfit3SetBuff()
	{
		StartCoroutine("CharAkaneOutfit3SetWait");
    }
    
    public IEnumerator CharAkaneOutfit3SetWait()
    {
        yield return new WaitForSeconds(1f);
        CharAkaneOutfit3Set();
    }

    /// <summary>
    /// Akane outfit index 2.
    /// </summary>
    public void CharAkaneOutfit3Set()
	{
		for (int a = 0; a < eriOutfit.Length; a++) {
			eriOutfit [a] = false;
		}

		for (int b = 0; b < akaneOutfit.Length; b++) {
			akaneOutfit [b] = false;
		}

		for (int c = 0; c < senseiOutfit.Length; c++) {
			senseiOutfit [c] = false;
		}

		for (int d = 0; d < sakuraOutfit.Length; d++) {
			sakuraOutfit [d] = false;
		}

		PlayerPrefs.SetString ("_CharOutfit", "akaneOutfit[2]");
		akaneOutfit [0] = false;
		akaneOutfit [1] = false;
		akaneOutfit [2] = true;
	}


	public void CharAkaneSetBuff()
	{
		StartCoroutine("CharAkaneSetWait");
    }
    
    public IEnumerator CharAkaneSetWait()
    {
        // Same timeline as CharEriSetWait: the name and flags are set at 0.1 s, and the model is
        // reset at 0.4 s.
        yield return new WaitForSeconds(0.1f);
        PlayerPrefs.SetString("_Character", "Akane");
        eri = false;
        akane = true;
        sakura = false;
        sensei = false;
        yield return new WaitForSeconds(0.3f);
        CharAkaneSet();
    }

    /// <summary>
    /// Like the Eri, Sakura and Sensei versions, this one sets the flag and writes "_CharOutfit",
    /// so the saved outfit string follows the shown model.
    /// </summary>
    public void CharAkaneSet()
	{
		for (int a = 0; a < eriOutfits.Length; a++) {
			eriOutfits [a].SetActive (false);
		}

		for (int b = 0; b < akaneOutfits.Length; b++) {
			akaneOutfits [b].SetActive (false);
		}

		for (int c = 0; c < senseiOutfits.Length; c++) {
			senseiOutfits [c].SetActive (false);
		}

		for (int d = 0; d < sakuraOutfits.Length; d++) {
			sakuraOutfits [d].SetActive (false);
		}

		// Akane's default model is index 0.
		akaneOutfits [0].SetActive (true);

		for (int a = 0; a < eriOutfit.Length; a++) {
			eriOutfit [a] = false;
		}

		for (int b = 0; b < akaneOutfit.Length; b++) {
			akaneOutfit [b] = false;
		}

		for (int c = 0; c < senseiOutfit.Length; c++) {
			senseiOutfit [c] = false;
		}

		for (int d = 0; d < sakuraOutfit.Length; d++) {
			sakuraOutfit [d] = false;
		}

		akaneOutfit [0] = true;
		PlayerPrefs.SetString ("_CharOutfit", "akaneOutfit[0]");

		// Akane's two purchase entries are disabled and the others are enabled.
		CoinSystem.instance.eriCharPurUI [0].GetComponent<UIButton> ().enabled = true;
		CoinSystem.instance.akaneCharPurUI [0].GetComponent<UIButton> ().enabled = false;
		CoinSystem.instance.akaneCharPurUI [1].GetComponent<UIButton> ().enabled = false;
		CoinSystem.instance.senseiCharPurUI [0].GetComponent<UIButton> ().enabled = true;
		CoinSystem.instance.senseiCharPurUI [1].GetComponent<UIButton> ().enabled = true;
		CoinSystem.instance.sakuraCharPurUI [0].GetComponent<UIButton> ().enabled = true;
		CoinSystem.instance.sakuraCharPurUI [1].GetComponent<UIButton> ().enabled = true;
	}

	public void CharSakuraOutfit1SetBuff()
	{
		StartCoroutine("CharSakuraOutfit1SetWait");
    }
    
    public IEnumerator CharSakuraOutfit1SetWait()
    {
        yield return new WaitForSeconds(1f);
        CharSakuraOutfit1Set();
    }

    /// <summary>
    /// Sakura has five outfits, indices 0 to 4; each setter follows the Eri pattern.
    /// </summary>
    public void CharSakuraOutfit1Set()
	{
		for (int a = 0; a < eriOutfit.Length; a++) {
			eriOutfit [a] = false;
		}

		for (int b = 0; b < akaneOutfit.Length; b++) {
			akaneOutfit [b] = false;
		}

		for (int c = 0; c < senseiOutfit.Length; c++) {
			senseiOutfit [c] = false;
		}

		for (int d = 0; d < sakuraOutfit.Length; d++) {
			sakuraOutfit [d] = false;
		}

		PlayerPrefs.SetString ("_CharOutfit", "sakuraOutfit[0]");
		sakuraOutfit [0] = true;
		sakuraOutfit [1] = false;
		sakuraOutfit [2] = false;
		sakuraOutfit [3] = false;
		sakuraOutfit [4] = false;
	}

	public void CharSakuraOutfit2SetBuff()
	{
		StartCoroutine("CharSakuraOutfit2SetWait");
    }
    
    public IEnumerator CharSakuraOutfit2SetWait()
    {
        yield return new WaitForSeconds(1f);
        CharSakuraOutfit2Set();
    }

    /// <summary>
    /// Sakura outfit index 1.
    /// </summary>
    public void CharSakuraOutfit2Set()
	{
		for (int a = 0; a < eriOutfit.Length; a++) {
			eriOutfit [a] = false;
		}

		for (int b = 0; b < akaneOutfit.Length; b++) {
			akaneOutfit [b] = false;
		}

		for (int c = 0; c < senseiOutfit.Length; c++) {
			senseiOutfit [c] = false;
		}

		for (int d = 0; d < sakuraOutfit.Length; d++) {
			sakuraOutfit [d] = false;
		}

		PlayerPrefs.SetString ("_CharOutfit", "sakuraOutfit[1]");
		sakuraOutfit [0] = false;
		sakuraOutfit [1] = true;
		sakuraOutfit [2] = false;
		sakuraOutfit [3] = false;
		sakuraOutfit [4] = false;
	}

	public void CharSakuraOutfit3SetBuff()
	{
		StartCoroutine("CharSakuraOutfit3SetWait");
    }
    
    public IEnumerator CharSakuraOutfit3SetWait()
    {
        yield return new WaitForSeconds(1f);
        CharSakuraOutfit3Set();
    }

    /// <summary>
    /// Sakura outfit index 2.
    /// </summary>
    public void CharSakuraOutfit3Set()
	{
		for (int a = 0; a < eriOutfit.Length; a++) {
			eriOutfit [a] = false;
		}

		for (int b = 0; b < akaneOutfit.Length; b++) {
			akaneOutfit [b] = false;
		}

		for (int c = 0; c < senseiOutfit.Length; c++) {
			senseiOutfit [c] = false;
		}

		for (int d = 0; d < sakuraOutfit.Length; d++) {
			sakuraOutfit [d] = false;
		}

		PlayerPrefs.SetString ("_CharOutfit", "sakuraOutfit[2]");
		sakuraOutfit [0] = false;
		sakuraOutfit [1] = false;
		sakuraOutfit [2] = true;
		sakuraOutfit [3] = false;
		sakuraOutfit [4] = false;
	}

	public void CharSakuraOutfit4SetBuff()
	{
		StartCoroutine("CharSakuraOutfit4SetWait");
    }
    
    public IEnumerator CharSakuraOutfit4SetWait()
    {
        yield return new WaitForSeconds(1f);
        CharSakuraOutfit4Set();
    }

    /// <summary>
    /// Sakura outfit index 3.
    /// </summary>
    public void CharSakuraOutfit4Set()
	{
		for (int a = 0; a < eriOutfit.Length; a++) {
			eriOutfit [a] = false;
		}

		for (int b = 0; b < akaneOutfit.Length; b++) {
			akaneOutfit [b] = false;
		}

		for (int c = 0; c < senseiOutfit.Length; c++) {
			senseiOutfit [c] = false;
		}

		for (int d = 0; d < sakuraOutfit.Length; d++) {
			sakuraOutfit [d] = false;
		}

		PlayerPrefs.SetString ("_CharOutfit", "sakuraOutfit[3]");
		sakuraOutfit [0] = false;
		sakuraOutfit [1] = false;
		sakuraOutfit [2] = false;
		sakuraOutfit [3] = true;
		sakuraOutfit [4] = false;
	}

	public void CharSakuraOutfit5SetBuff()
	{
		StartCoroutine("CharSakuraOutfit5SetWait");
    }

    public IEnumerator CharSakuraOutfit5SetWait()
    {
        yield return new WaitForSeconds(1f);
        CharSakuraOutfit5Set();
    }

    /// <summary>
    /// Sakura outfit index 4.
    /// </summary>
    public void CharSakuraOutfit5Set()
	{
		for (int a = 0; a < eriOutfit.Length; a++) {
			eriOutfit [a] = false;
		}

		for (int b = 0; b < akaneOutfit.Length; b++) {
			akaneOutfit [b] = false;
		}

		for (int c = 0; c < senseiOutfit.Length; c++) {
			senseiOutfit [c] = false;
		}

		for (int d = 0; d < sakuraOutfit.Length; d++) {
			sakuraOutfit [d] = false;
		}

		PlayerPrefs.SetString ("_CharOutfit", "sakuraOutfit[4]");
		sakuraOutfit [0] = false;
		sakuraOutfit [1] = false;
		sakuraOutfit [2] = false;
		sakuraOutfit [3] = false;
		sakuraOutfit [4] = true;
	}

	public void CharSakuraSetBuff()
	{
		StartCoroutine("CharSakuraSetWait");
	}

    public IEnumerator CharSakuraSetWait()
    {
        // Same 0.1 s and 0.4 s timeline as the other character coroutines.
        yield return new WaitForSeconds(0.1f);
        PlayerPrefs.SetString("_Character", "Sakura");
        eri = false;
        akane = false;
        sakura = true;
        sensei = false;
        yield return new WaitForSeconds(0.3f);
        CharSakuraSet();
    }

    public void CharSakuraSet()
	{
		for (int a = 0; a < eriOutfits.Length; a++) {
			eriOutfits [a].SetActive (false);
		}

		for (int b = 0; b < akaneOutfits.Length; b++) {
			akaneOutfits [b].SetActive (false);
		}

		for (int c = 0; c < senseiOutfits.Length; c++) {
			senseiOutfits [c].SetActive (false);
		}

		for (int d = 0; d < sakuraOutfits.Length; d++) {
			sakuraOutfits [d].SetActive (false);
		}

		// Sakura's default model is index 2, not 0. The flag and saved string below use the same
		// index.
		sakuraOutfits [2].SetActive (true);

		for (int a = 0; a < eriOutfit.Length; a++) {
			eriOutfit [a] = false;
		}

		for (int b = 0; b < akaneOutfit.Length; b++) {
			akaneOutfit [b] = false;
		}

		for (int c = 0; c < senseiOutfit.Length; c++) {
			senseiOutfit [c] = false;
		}

		for (int d = 0; d < sakuraOutfit.Length; d++) {
			sakuraOutfit [d] = false;
		}

		sakuraOutfit [2] = true;
		PlayerPrefs.SetString ("_CharOutfit", "sakuraOutfit[2]");

		CoinSystem.instance.eriCharPurUI [0].GetComponent<UIButton> ().enabled = true;
		CoinSystem.instance.akaneCharPurUI [0].GetComponent<UIButton> ().enabled = true;
		CoinSystem.instance.akaneCharPurUI [1].GetComponent<UIButton> ().enabled = true;
		CoinSystem.instance.senseiCharPurUI [0].GetComponent<UIButton> ().enabled = true;
		CoinSystem.instance.senseiCharPurUI [1].GetComponent<UIButton> ().enabled = true;
		// Both Sakura purchase entries are disabled and every other entry is enabled.
		CoinSystem.instance.sakuraCharPurUI [0].GetComponent<UIButton> ().enabled = false;
		CoinSystem.instance.sakuraCharPurUI [1].GetComponent<UIButton> ().enabled = false;
	}

	public void CharSenseiOutfit1SetBuff()
	{
		StartCoroutine("CharSenseiOutfit1SetWait");
    }
    
    public IEnumerator CharSenseiOutfit1SetWait()
    {
        yield return new WaitForSeconds(1f);
        CharSenseiOutfit1Set ();
    }

    /// <summary>
    /// Sensei has three outfits, indices 0 to 2.
    /// </summary>
    public void CharSenseiOutfit1Set()
	{
		for (int a = 0; a < eriOutfit.Length; a++) {
			eriOutfit [a] = false;
		}

		for (int b = 0; b < akaneOutfit.Length; b++) {
			akaneOutfit [b] = false;
		}

		for (int c = 0; c < senseiOutfit.Length; c++) {
			senseiOutfit [c] = false;
		}

		for (int d = 0; d < sakuraOutfit.Length; d++) {
			sakuraOutfit [d] = false;
		}

		PlayerPrefs.SetString ("_CharOutfit", "senseiOutfit[0]");
		senseiOutfit [0] = true;
		senseiOutfit [1] = false;
		senseiOutfit [2] = false;
	}

	public void CharSenseiOutfit2SetBuff()
	{
		StartCoroutine("CharSenseiOutfit2SetWait");
    }
    
    public IEnumerator CharSenseiOutfit2SetWait()
    {
        yield return new WaitForSeconds(1f);
        CharSenseiOutfit2Set();
    }

    /// <summary>
    /// Sensei outfit index 1.
    /// </summary>
    public void CharSenseiOutfit2Set()
	{
		for (int a = 0; a < eriOutfit.Length; a++) {
			eriOutfit [a] = false;
		}

		for (int b = 0; b < akaneOutfit.Length; b++) {
			akaneOutfit [b] = false;
		}

		for (int c = 0; c < senseiOutfit.Length; c++) {
			senseiOutfit [c] = false;
		}

		for (int d = 0; d < sakuraOutfit.Length; d++) {
			sakuraOutfit [d] = false;
		}

		PlayerPrefs.SetString ("_CharOutfit", "senseiOutfit[1]");
		senseiOutfit [0] = false;
		senseiOutfit [1] = true;
		senseiOutfit [2] = false;
	}

	public void CharSenseiOutfit3SetBuff()
	{
		StartCoroutine("CharSenseiOutfit3SetWait");
    }
    
    public IEnumerator CharSenseiOutfit3SetWait()
    {
        yield return new WaitForSeconds(1f);
        CharSenseiOutfit3Set();
    }

    /// <summary>
    /// Sensei outfit index 2.
    /// </summary>
    public void CharSenseiOutfit3Set()
	{
		for (int a = 0; a < eriOutfit.Length; a++) {
			eriOutfit [a] = false;
		}

		for (int b = 0; b < akaneOutfit.Length; b++) {
			akaneOutfit [b] = false;
		}

		for (int c = 0; c < senseiOutfit.Length; c++) {
			senseiOutfit [c] = false;
		}

		for (int d = 0; d < sakuraOutfit.Length; d++) {
			sakuraOutfit [d] = false;
		}

		PlayerPrefs.SetString ("_CharOutfit", "senseiOutfit[2]");
		senseiOutfit [0] = false;
		senseiOutfit [1] = false;
		senseiOutfit [2] = true;
	}

	public void CharSenseiSetBuff()
	{
		StartCoroutine("CharSenseiSetWait");
    }
    
    public IEnumerator CharSenseiSetWait()
    {
        // Same 0.1 s and 0.4 s timeline as the other character coroutines.
        yield return new WaitForSeconds(0.1f);
        PlayerPrefs.SetString("_Character", "Sensei");
        eri = false;
        akane = false;
        sakura = false;
        sensei = true;
        yield return new WaitForSeconds(0.3f);
        CharSenseiSet();
    }

    public void CharSenseiSet()
	{
		for (int a = 0; a < eriOutfits.Length; a++) {
			eriOutfits [a].SetActive (false);
		}

		for (int b = 0; b < akaneOutfits.Length; b++) {
			akaneOutfits [b].SetActive (false);
		}

		for (int c = 0; c < senseiOutfits.Length; c++) {
			senseiOutfits [c].SetActive (false);
		}

		for (int d = 0; d < sakuraOutfits.Length; d++) {
			sakuraOutfits [d].SetActive (false);
		}

		// Sensei's default model is also index 2.
		senseiOutfits [2].SetActive (true);

		for (int a = 0; a < eriOutfit.Length; a++) {
			eriOutfit [a] = false;
		}

		for (int b = 0; b < akaneOutfit.Length; b++) {
			akaneOutfit [b] = false;
		}

		for (int c = 0; c < senseiOutfit.Length; c++) {
			senseiOutfit [c] = false;
		}

		for (int d = 0; d < sakuraOutfit.Length; d++) {
			sakuraOutfit [d] = false;
		}

		senseiOutfit [2] = true;
		PlayerPrefs.SetString ("_CharOutfit", "senseiOutfit[2]");

		CoinSystem.instance.eriCharPurUI [0].GetComponent<UIButton> ().enabled = true;
		CoinSystem.instance.akaneCharPurUI [0].GetComponent<UIButton> ().enabled = true;
		CoinSystem.instance.akaneCharPurUI [1].GetComponent<UIButton> ().enabled = true;
		// Both Sensei purchase entries are disabled and every other entry is enabled.
		CoinSystem.instance.senseiCharPurUI [0].GetComponent<UIButton> ().enabled = false;
		CoinSystem.instance.senseiCharPurUI [1].GetComponent<UIButton> ().enabled = false;
		CoinSystem.instance.sakuraCharPurUI [0].GetComponent<UIButton> ().enabled = true;
		CoinSystem.instance.sakuraCharPurUI [1].GetComponent<UIButton> ().enabled = true;
	}

	public void CharSelCloseCharacters()
	{
		// Hides only set 1 models and leaves the flags untouched, so CharacterDetermine can show
		// the same outfit again later.
		for (int a = 0; a < eriOutfits.Length; a++) {
			eriOutfits [a].SetActive (false);
		}

		for (int b = 0; b < akaneOutfits.Length; b++) {
			akaneOutfits [b].SetActive (false);
		}

		for (int c = 0; c < senseiOutfits.Length; c++) {
			senseiOutfits [c].SetActive (false);
		}

		for (int d = 0; d < sakuraOutfits.Length; d++) {
			sakuraOutfits [d].SetActive (false);
		}

		// The warp object covers the swap for 1 s, after which the CharWarp coroutine deactivates
		// it.
		charWarp.SetActive (true);
        StartCoroutine("CharWarp");
    }

    public void CharWarpShow()
	{
		// Shows the warp effect without hiding any model.
		charWarp.SetActive (true);
		StartCoroutine ("CharWarp");
	}
    
    public IEnumerator CharWarp()
    {
        // If CharWarp is started again within the second, each run deactivates the object on its
        // own schedule, so the earlier run can hide it early.
        yield return new WaitForSeconds(1);
        charWarp.SetActive(false);
    }

    public void CharSelCloseCharacters2()
	{
		// Set 2 counterpart of CharSelCloseCharacters; this one loops over the set 2 lengths.
		for (int a = 0; a < eriOutfits2.Length; a++) {
			eriOutfits2 [a].SetActive (false);
		}

		for (int b = 0; b < akaneOutfits2.Length; b++) {
			akaneOutfits2 [b].SetActive (false);
		}

		for (int c = 0; c < senseiOutfits2.Length; c++) {
			senseiOutfits2 [c].SetActive (false);
		}

		for (int d = 0; d < sakuraOutfits2.Length; d++) {
			sakuraOutfits2 [d].SetActive (false);
		}

		// The set 2 warp stays up for 1.5 s, not 1 s.
		charWarp2.SetActive (true);
        StartCoroutine("CharWarp2");
    }

    public void CharWarp2Show()
	{
		charWarp2.SetActive (true);
		StartCoroutine ("CharWarp2");
	}
    
    public IEnumerator CharWarp2()
    {
        yield return new WaitForSeconds(1.5f);
        charWarp2.SetActive(false);
    }
    
    public void CharSelMenuShow()
	{
		StartCoroutine ("CharSelMenuShowWait");
	}

    public void CharSelMenuBackShow()
	{
		StartCoroutine ("CharSelMenuBackShowWait");
	}
    
    public IEnumerator CharSelMenuShowWait()
    {
        // Opening from the forward path waits 2 s; the back path in CharSelMenuBackShowWait waits
        // 1.5 s.
        yield return new WaitForSeconds(2);
        // The menu object is activated before Play, because an Animator on an inactive object does
        // not run.
        charSelMenuGO.SetActive(true);
        charSelect.Play("Enter", 0);
    }

    public IEnumerator CharSelMenuBackShowWait()
    {
        yield return new WaitForSeconds(1.5f);
        charSelMenuGO.SetActive(true);
        charSelect.Play("Enter", 0);
    }

    public void CharSelMenuHide()
	{
		StartCoroutine ("CharSelMenuHideWait");
	}
    
    public IEnumerator CharSelMenuHideWait()
    {
        // The clip gets 1 s before the menu object is deactivated.
        charSelect.Play("Exit", 0);
        yield return new WaitForSeconds(1);
        charSelMenuGO.SetActive(false);
    }

	public void CharacterClear()
	{
		// Clears "_Character" and every flag, but leaves "_CharOutfit" as it was, so the next
		// Start can still restore an outfit from it.
		PlayerPrefs.SetString ("_Character", string.Empty);
		eri = false;
		akane = false;
		sakura = false;
		sensei = false;

		for (int a = 0; a < eriOutfit.Length; a++) {
			eriOutfit [a] = false;
		}

		for (int b = 0; b < akaneOutfit.Length; b++) {
			akaneOutfit [b] = false;
		}

		for (int c = 0; c < senseiOutfit.Length; c++) {
			senseiOutfit [c] = false;
		}

		for (int d = 0; d < sakuraOutfit.Length; d++) {
			sakuraOutfit [d] = false;
		}
	}

	public void NightClubOn()
	{
		// Each level method writes the name read by the next scene and clears the other five
		// flags.
		PlayerPrefs.SetString ("_Level", "NightClub");
		nightClub = true;
		bar = false;
		beach = false;
		streets = false;
		downtown = false;
		schoolClass = false;
	}

	public void BarOn()
	{
		PlayerPrefs.SetString ("_Level", "Bar");
		bar = true;
		nightClub = false;
		beach = false;
		streets = false;
		downtown = false;
		schoolClass = false;
	}

	public void BeachOn()
	{
		PlayerPrefs.SetString ("_Level", "Beach");
		beach = true;
		nightClub = false;
		bar = false;
		streets = false;
		downtown = false;
		schoolClass = false;
	}

	public void StreetsOn()
	{
		PlayerPrefs.SetString ("_Level", "Streets");
		streets = true;
		nightClub = false;
		bar = false;
		beach = false;
		downtown = false;
		schoolClass = false;
	}

	public void DowntownOn()
	{
		PlayerPrefs.SetString ("_Level", "Downtown");
		downtown = true;
		nightClub = false;
		bar = false;
		beach = false;
		streets = false;
		schoolClass = false;
	}

	public void SchoolClassOn()
	{

		PlayerPrefs.SetString ("_Level", "SchoolClass");
		schoolClass = true;
		nightClub = false;
		bar = false;
		beach = false;
		streets = false;
		downtown = false;
	}

	public void ResetLevel()
	{
		// Clears the saved level and every level flag.
		PlayerPrefs.SetString ("_Level", string.Empty);
		nightClub = false;
		bar = false;
		beach = false;
		streets = false;
		downtown = false;
		schoolClass = false;
	}

	public void EasyOn()
	{
		// Difficulty methods follow the level pattern: one string and one-hot flags.
		PlayerPrefs.SetString ("_Difficulty", "Easy");
		easy = true;
		medium = false;
		hard = false;
		insane = false;
	}

	public void MediumOn()
	{
		PlayerPrefs.SetString ("_Difficulty", "Medium");
		medium = true;
		easy = false;
		hard = false;
		insane = false;
	}

	public void HardOn()
	{
		PlayerPrefs.SetString ("_Difficulty", "Hard");
		hard = true;
		easy = false;
		medium = false;
		insane = false;
	}

	public void InsaneOn()
	{
		PlayerPrefs.SetString ("_Difficulty", "Insane");
		insane = true;
		easy = false;
		medium = false;
		hard = false;
	}

	public void ResetDifficulty()
	{
		// Clears the saved difficulty and all four flags.
		PlayerPrefs.SetString ("_Difficulty", string.Empty);
		easy = false;
		medium = false;
		hard = false;
		insane = false;
	}

	public void GameSongOn()
	{
		// Only this song's flag is set; earlier song flags stay true until ResetSong.
		PlayerPrefs.SetString ("_Song", "Game");
		game = true;
	}

	public void SaikaiNoSongOn()
	{
		// The saved string is this exact literal, which differs from the method and field names.
		PlayerPrefs.SetString ("_Song", "Saikai no Yakusoku");
		sakaiNo = true;
	}

	public void OneTwoNoThreeSongOn()
	{
		PlayerPrefs.SetString ("_Song", "One Two No Three Four");
		oneTwoNoThree = true;
	}

	public void ResetSong()
	{
		// Clears the saved song and all three song flags.
		PlayerPrefs.SetString ("_Song", string.Empty);
		game = false;
		oneTwoNoThree = false;
		sakaiNo = false;
	}	 

	public void CamBuffCharSel()
	{
		// Waits 1 s, then CamCharSelOn moves the camera.
		StartCoroutine("CamBuffCharSelWait");
    }
    
    public IEnumerator CamBuffCharSelWait()
    {
        yield return new WaitForSeconds(1f);
        CamCharSelOn();
    }

    public void CamCharSelOn()
	{
		// Turning on character-select view also activates the settings object, which CloseSettings
		// later hides.
		mainCam.SetBool ("CharSelect", true);
		settings.SetActive (true);
	}

	public void CamCharSelOff()
	{
		// Immediate version; CamCharSelOffBuff does the same after 0.5 s.
		mainCam.SetBool ("CharSelect", false);
	}

	public void CamCharSelOffBuff()
	{
		StartCoroutine("CamCharSelOffWait");
    }
    
    public IEnumerator CamCharSelOffWait()
    {
        yield return new WaitForSeconds(0.5f);
        mainCam.SetBool("CharSelect", false);
    }

    public void CamLvlSelOn()
	{
		// Immediate version; CamLvlSelOnBuff does the same after 0.5 s.
		mainCam.SetBool ("LvlSel", true);
	}

	public void CamLvlSelOnBuff()
	{
		StartCoroutine("CamLvlSelOnWait");
    }
    
    public IEnumerator CamLvlSelOnWait()
    {
        yield return new WaitForSeconds(0.5f);
        mainCam.SetBool("LvlSel", true);
    }

    public void CamLvlSelOff()
	{
		// Immediate version; CamLvlSelOffBuff does the same after 0.5 s.
		mainCam.SetBool ("LvlSel", false);
	}

	public void CamLvlSelOffBuff()
	{
		StartCoroutine("CamLvlSelOffWait");
    }
    
    public IEnumerator CamLvlSelOffWait()
    {
        yield return new WaitForSeconds(0.5f);
        mainCam.SetBool("LvlSel", false);
    }

    public void LvlMenuBuffEnter()
	{
		StartCoroutine("LvlMenuEnterWait");
	}

    public IEnumerator LvlMenuEnterWait()
    {
        // Waits 1 s so the previous screen's exit can play before the level menu enters.
        yield return new WaitForSeconds(1f);
        LvlMenuEnter();
    }

    public void LvlMenuEnter()
	{
		// Activation comes first because the Animator cannot play "Enter" on an inactive object.
		lvlGO.SetActive (true);

		if(lvlGO.active == true)
		{
			lvlSelect.Play ("Enter", 0);
		}
	}

	public void SongMenuBuffEnter()
	{
		StartCoroutine("SongMenuEnterWait");
    }
    
    public IEnumerator SongMenuEnterWait()
    {
        yield return new WaitForSeconds(1f);
        SongMenuEnter();
    }

    public void SongMenuEnter()
	{
		// Same activate-then-play order as LvlMenuEnter.
		songGO.SetActive (true);

		if(songGO.active == true)
		{
			songSelect.Play ("Enter", 0);
		}
	}

	public void DiffMenuBuffEnter()
	{
		StartCoroutine("DiffMenuEnterWait");
    }
    
    public IEnumerator DiffMenuEnterWait()
    {
        yield return new WaitForSeconds(1f);
        DiffMenuEnter();
    }

    public void DiffMenuEnter()
	{
		// Same activate-then-play order as LvlMenuEnter.
		diffGO.SetActive (true);

		if(diffGO.active == true)
		{
			diffSelect.Play ("Enter", 0);
		}
	}

	public void LevelMenuExit()
	{
		// Each menu exit runs as a coroutine that plays "Exit" and deactivates the menu 1 s later.
		StartCoroutine ("LvlExit");
	}

	public void SongMenuExit()
	{
		StartCoroutine ("SongExit");
	}

	public void DiffMenuExit()
	{
		StartCoroutine ("DiffExit");
	}
    
    public IEnumerator LvlExit()
    {
        // Deactivating only after the 1 s wait keeps the exit clip visible.
        lvlSelect.Play("Exit", 0);
        yield return new WaitForSeconds(1);
        lvlGO.SetActive(false);
    }

    public IEnumerator SongExit()
    {
        songSelect.Play("Exit", 0);
        yield return new WaitForSeconds(1);
        songGO.SetActive(false);
    }

    public IEnumerator DiffExit()
    {
        diffSelect.Play("Exit", 0);
        yield return new WaitForSeconds(1);
        diffGO.SetActive(false);
    } 

    public IEnumerator LoadLevel()
    {
        yield return new WaitForSeconds(1);
    }
}
