/*
 * Draws the immediate-mode GUI that lets a player fill a grid of tracks by compasses with music
 * samples, mute or set the volume of each track, and start or stop playback on the shared
 * sequenzer instance. OnGUI works as a small state machine. The alert box and the sample picker
 * are modal and are drawn alone while their flags stay set. Otherwise it draws the track grid or
 * the volume panel, plus the Start/Stop button. Edits go straight into the sequenzer's tracks
 * lists and trackBuffer volumes, and the primary and secondary AudioSource of a track are kept at
 * the same volume.
 */
using UnityEngine;

public class sequencerGUI : MonoBehaviour {
	private sequenzer sequenzerScript;

	public Animator bailaor;
	/// <summary>
	/// Layout in pixels for the track grid. topText is the header row height and leftText the width
	/// of the track label column. Each cell is celWidth by celHeight, with celPadding trimmed off
	/// as a gap.
	/// </summary>
	static int topText = 20;
	static int leftText = 50;
	static int celWidth = 90;
	static int celHeight = 30;
	static int celPadding = 4;
	
	// GUI's
	private bool showControlGUI = false;
	private bool showTrackGUI = false;
	private bool showAlert = false;
	private bool selectTrack = false;	// selecting a new clip for track

	// Music control backup
	private bool[] trackIsOn = new bool[sequenzer.maxTracks];
	/// <summary>
	/// trackIsOn holds the toggle state that the volume panel edits, and trackOld holds the last
	/// state already applied, so setTrackVolume can detect a change.
	/// </summary>
	private bool[] trackOld = new bool[sequenzer.maxTracks];
	private float[] trackVolume = new float[sequenzer.maxTracks];

	// Track clip selection
	private Vector2 scrollPosition = Vector2.zero;
	private musicSample selectedSample = null;
	private string alertText = string.Empty;
	/// <summary>
	/// Track and compass of the cell being edited; both stay -1 until a cell is clicked.
	/// </summary>
	private int trackIndex = -1;
	private int compassIndex = -1;
	private bool copyToAllTracks = false;	// copy the seletiom in all compass in that track
	private AudioSource tester;

	// Use this for initialization
	void Start () {
		// sequenzer sets Instance in its Awake, which Unity runs before any Start, so the
		// reference is available here.
		sequenzerScript = sequenzer.Instance;
		// default trackIsOn and and the old
		for (int n=0; n < sequenzer.maxTracks; n++) { 
			// Both arrays start equal, so setTrackVolume changes no volume until the player
			// toggles a track.
			trackIsOn[n] = trackOld[n] = true;
		}
		// A separate child AudioSource previews samples in the picker without touching the track
		// buffers.
		GameObject theAudioObject = new GameObject("Sample Tester");
		theAudioObject.transform.parent = gameObject.transform;
		theAudioObject.transform.position = gameObject.transform.position;
		tester = theAudioObject.AddComponent<AudioSource>();
		tester.loop = false;
		tester.playOnAwake = false;
		this.showTrackGUI = true;
	}
	
	// Update is called once per frame
	void Update () {
		setTrackVolume ();
	}

	void OnGUI () {
		// While either modal flag is set, only that box is drawn and the rest of the GUI is
		// skipped for this event.
		if (showAlert) { showAlertBox(); return; }
		if (selectTrack) { showSampleSelection(); return; }

		if (GUI.Button(new Rect(15, 2, 150, 30), "Make Music")) { 
			// The grid only opens while playback is stopped.
			if (!sequenzerScript.running) {
				showTrackGUI = !showTrackGUI; 
				if (showTrackGUI) showControlGUI = false; 
			}}

		if (GUI.Button(new Rect(180, 2, 150, 30), "Track Volume")) { 
			showControlGUI = !showControlGUI; 
			if (showControlGUI) showTrackGUI = false; 
		}

		if (showTrackGUI) showTracks ();
		if (showControlGUI) showVolume ();


		if (!sequenzerScript.running) {
			bailaor.SetBool("dancing",false);
			if (GUI.Button(new Rect(Screen.width/2 -75, Screen.height - 32, 150, 30), "Start")) {
				// maxCompassFilled returns -1 when every cell holds blankClip, so there is nothing
				// to play.
				if (sequenzerScript.maxCompassFilled() == -1) {
					alertText = "No music in tracks!";
					showAlertBox();
					return;
				}
				// Playback gets half a second of lead so the sequencer can schedule the first
				// compass ahead of the audio clock.
				showTrackGUI = false;
				// start playing, sequencer takes over from here
				sequenzerScript.nextEventTime = AudioSettings.dspTime + 0.5;
				// This end time is a far-off bound. The sequencer's Update replaces it with the
				// real end once it has scheduled past the last filled compass, and stops when
				// dspTime reaches it.
				sequenzerScript.finalEventTime = AudioSettings.dspTime + (sequenzerScript.sampleTime * 1000);
				sequenzerScript.endBooked = false;
				sequenzerScript.running = true;
				bailaor.SetBool("dancing",true);

			}} 
		else
			if (GUI.Button(new Rect(Screen.width/2 -75, Screen.height - 32, 150, 30), "Stop")) {
				sequenzerScript.stopAllTracks();
			}
	}

	private void showTracks() {
		// Example: with maxCompass 10 and numTracks 5, the content is 50+4+900 = 954 by 20+4+150 =
		// 174 pixels. The visible rect is that size plus 20, capped by the screen, and centered.
		int scrollWidth = leftText + celPadding + sequenzerScript.maxCompass * celWidth;
		int scrollHeight = topText + celPadding + sequenzerScript.numTracks * celHeight;
		int rectWidth = Mathf.Min (Screen.width - 20, scrollWidth + 20);
		int rectHeight = Mathf.Min (Screen.height - 80, scrollHeight + 20);
		int xOrigin = (Screen.width - rectWidth)/2;
		int yOrigin = (Screen.height -rectHeight)/2;
		GUI.Box(new Rect(xOrigin-3,yOrigin-3,rectWidth+3,rectHeight+3), string.Empty);

		// scrollPosition is shared with the sample picker, so each view opens at the offset the
		// other left.
		scrollPosition = GUI.BeginScrollView(new Rect(xOrigin, yOrigin, rectWidth, rectHeight)
		                                     , scrollPosition, new Rect(0, 0, scrollWidth, scrollHeight));

		for (int trackN=0; trackN < sequenzerScript.numTracks; trackN++) {
			GUI.Label(new Rect(0, topText+celPadding+trackN*celHeight, leftText, celHeight), "Track "+(trackN+1));			
			for (int compassN=0; compassN < sequenzerScript.maxCompass; compassN++) {
				if (GUI.Button(new Rect(leftText+celPadding+compassN*celWidth, topText+celPadding+trackN*celHeight, 
				                        celWidth-celPadding, celHeight-celPadding),sequenzerScript.tracks[trackN][compassN].itemName)) 
				{
					trackIndex = trackN;
					compassIndex = compassN;
					// The picker opens with the cell's current sample selected, so pressing Ok
					// without a new choice keeps it.
					selectedSample = sequenzerScript.tracks[trackN][compassN];	// default is current clip selected
					copyToAllTracks = false;
					// This call sets selectTrack, so from the next GUI event OnGUI draws only the
					// picker.
					showSampleSelection ();
				}

			}
		}

		// Show compass numbers on top
		for (int n=0; n< sequenzerScript.maxCompass; n++) {
			GUI.Label(new Rect(leftText+celPadding+10+n*celWidth, 0, celWidth-celPadding, topText), "Compass "+(n+1));
		}

		GUI.EndScrollView();

	}

	private void showVolume() {
		int showRectWidth = 270;
		int showRectHeight = 20 * (sequenzerScript.numTracks+ 2);

		int xOrigin = (Screen.width - showRectWidth)/2;
		int yOrigin = (Screen.height -showRectHeight)/2;
		GUI.Box(new Rect(xOrigin-10,yOrigin-10,showRectWidth+20,showRectHeight+20), string.Empty);
		for (int n=0; n < sequenzerScript.numTracks; n++) {
			trackIsOn[n] = GUI.Toggle (new Rect (xOrigin, yOrigin + n *30, 90, 20), trackIsOn[n], "Track "+ (n+1));
			// The slider drives the primary AudioSource. The next line copies its volume to the
			// secondary one at index n+numTracks, since playback alternates between the two.
			sequenzerScript.trackBuffer[n].volume = GUI.HorizontalSlider(new Rect(xOrigin+100, yOrigin+n*30, 170, 20), 
		                                                           sequenzerScript.trackBuffer[n].volume, 0F, 1F);
			sequenzerScript.trackBuffer[n+sequenzerScript.numTracks].volume = sequenzerScript.trackBuffer[n].volume;
		}
	}

	void setTrackVolume() {
		for (int n=0; n < sequenzerScript.numTracks; n++) {
			if (trackIsOn[n] != trackOld[n]) {		// only when track was toggled
				// A toggle sets both buffers of the track to 0 or 1, overriding any slider value.
				// trackOld then records the applied state, so this runs once per change.
				sequenzerScript.trackBuffer[n].volume = (trackIsOn[n] == false) ? 0f : 1f;
				sequenzerScript.trackBuffer[n+sequenzerScript.numTracks].volume = (trackIsOn[n] == false) ? 0f : 1f;
				trackOld[n] = trackIsOn[n];
			}
		}
	}

	/// <summary>
	/// Setting showAlert keeps OnGUI redrawing the box on later events until Ok clears it.
	/// </summary>
	private void showAlertBox() {
		// draw the box itself
		showAlert = true;
		int boxWidth = 270;
		int boxHeight = 120;
		int xOffset = (Screen.width - boxWidth)/2;
		int yOffset = (Screen.height -boxHeight)/2;
		
		GUI.Box(new Rect(xOffset,yOffset,boxWidth,boxHeight), string.Empty);
		GUI.Label(new Rect(xOffset+10,yOffset+10,boxWidth-20,20),alertText) ;
		
		if (GUI.Button(new Rect(xOffset+70, yOffset+50, 130, 30), "Ok")) { showAlert = false; }
	}

	private void showSampleSelection () {
		selectTrack = true;
		int boxWidth = 400;
		int boxHeight = 230;
		int xOffset = (Screen.width - boxWidth)/2;
		int yOffset = (Screen.height -boxHeight)/2;
		int buttonWidth = 120;
		// Example: (400 - 240)/3 = 53 pixels, so Ok sits 53 pixels from the box's left edge and
		// Cancel sits at 120 + 106 = 226.
		int buttonSpacing = (boxWidth - 2*buttonWidth)/3;	// ok & cancel buttons

		// draw the box itself
		GUI.Box(new Rect(xOffset,yOffset,boxWidth,boxHeight), string.Empty);
		GUI.Label(new Rect(xOffset+10,yOffset+5,boxWidth-20,22),("Click to listen and select. Then 'Ok' to asign to compass."));
		musicDatabase tempDB = musicDatabase.Instance;
		// One extra cell is added for the blank clip, which takes slot 0.
		int compSamples = tempDB.numSamplesInTrack(trackIndex) + 1;			// plus empty
		int scrollWidth = celPadding + compSamples * celWidth;	// # samples and blank clip
		int scrollHeight = celPadding + celHeight;

		int rectWidth = Mathf.Min (boxWidth - 20, scrollWidth + 20);
		int rectHeight = Mathf.Min (boxHeight - 20, scrollHeight + 20);

		int xScrOrigin = xOffset + 10;
		int yScrOrigin = yOffset + 35;
		GUI.Box (new Rect (xScrOrigin - 5, yScrOrigin - 5, rectWidth + 10, rectHeight + 10), string.Empty);
		// make GUI window for selection possible
		scrollPosition = GUI.BeginScrollView(new Rect(xScrOrigin, yScrOrigin, rectWidth,rectHeight), scrollPosition,new Rect(0, 0, scrollWidth, scrollHeight));

		// Sample buttons start at slot 1, after the blank button, and advance only for samples
		// whose allowedTrack matches the edited track.
		int trackBtn = 1;
		// Picking the blank clip selects it without playing a preview.
		if (GUI.Button(new Rect(celPadding+0*celWidth,celPadding,celWidth-celPadding,celHeight-celPadding), sequenzerScript.blankClip.itemName)) 
		{selectedSample = sequenzerScript.blankClip;}	// first plase the emty selection
		
		for (int itemNr=0; itemNr < tempDB.samples.Count; itemNr++) {
			if (tempDB.samples[itemNr].allowedTrack == trackIndex) {
				if (GUI.Button(new Rect(celPadding+trackBtn*celWidth,celPadding,celWidth-celPadding,celHeight-celPadding), tempDB.samples[itemNr].itemName)) 
				{
					selectedSample = tempDB.samples[itemNr];
					tester.clip = selectedSample.musicClip;
					tester.Play();
				}
				trackBtn++;
		}}
		GUI.EndScrollView();
		GUI.Label(new Rect(xOffset+10,yScrOrigin+rectHeight+15,boxWidth-20,22),("Currently selected sample: "+selectedSample.itemName));

		copyToAllTracks = GUI.Toggle(new Rect(xOffset+10,yScrOrigin+rectHeight+45,boxWidth-20,22),copyToAllTracks,"Copy to ALL compass in the track");

		if (GUI.Button(new Rect(xOffset+buttonSpacing, yOffset+boxHeight-50, buttonWidth, 30), "Ok")) { 
			if (tester.isPlaying) {tester.Stop();}
			// With the toggle on, the selection replaces all maxCompass cells of the track.
			if (copyToAllTracks) {
				for (int n = 0; n < sequenzerScript.maxCompass; n++) {
					sequenzerScript.tracks[trackIndex][n] = selectedSample;
				}
			}
			else {
				sequenzerScript.tracks[trackIndex][compassIndex] = selectedSample;
			}
			selectTrack = false; 
		}
		// Cancel leaves tracks unchanged and only closes the picker.
		if (GUI.Button(new Rect(xOffset+buttonWidth+2*buttonSpacing, yOffset+boxHeight-50, buttonWidth, 30), "Cancel")) { 
			if (tester.isPlaying) {tester.Stop();}
			selectTrack = false; 
		}

	}
}
