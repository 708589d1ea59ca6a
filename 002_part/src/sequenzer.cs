using UnityEngine;
/*
	Creates the scheduler for playing samples at the right time. There are two AudioSources per track 
	so that a double buffer is possible. Both can scheduled in advanced and played at the right time. Up to 
	five tracks are avaliable.
 */
public class sequenzer : MonoBehaviour {

	/// <summary>
	/// Single instance set in Awake. The GUI reads it in Start, which runs after every Awake.
	/// </summary>
	public static sequenzer Instance; 
	public static int maxTracks = 5;
	private void Awake () { Instance = this;}


	public enum sampleLength {Number_of_frames, Take_from_clip, Length_in_seconds}; // what sample length select from clip selected in editor
	/* numFrames and numTracks must be changed before beginning to play. If it's changed while playing the audio from 
	 * primary and secondary buffer may not fit. */

	public sampleLength sampleLengthBy;
	public int numFrames;
	public AudioClip sampleToken;
	public float seconds;
	public int sampleRate = 44100;
	private int numChannels = 2;
	public musicSample blankClip;	// to delete content from track
	[Range(1,5)]
	public int numTracks;
	[Range(1,30)]
	public int maxCompass = 10;
	private int currentCompass;
	private int flip;

	public double nextEventTime;
	public double finalEventTime;
	public double sampleTime;
	private double deltaTime;
	public bool endBooked;
	public bool running=true;


	public System.Collections.Generic.List< System.Collections.Generic.List<musicSample> > tracks = new System.Collections.Generic.List<System.Collections.Generic.List<musicSample> >(); 
	/// <summary>
	/// Ten slots hold two sources for each of up to five tracks: primaries at 0..numTracks-1,
	/// secondaries after them.
	/// </summary>
	public AudioSource[] trackBuffer = new AudioSource[10];
	// Use this for initialization
	void Start () {
		// Length of one compass on the audio clock, e.g. 44100 frames at 44100 Hz = 1.0 s. This
		// gives a deltaTime of 0.5 s.
		sampleTime = (double) numFrames / sampleRate;
		deltaTime = sampleTime / 2;		// half of the booked samples

		// Blank clip so no good samples are destroyed if user does not define a track
		blankClip = new musicSample();
		blankClip.allowedTrack = -1;
		blankClip.itemName = "Empty";
		float[] emptyData = new float[numFrames*numChannels];
		for (int n=0; n < numFrames; n++) {emptyData[n] = 0.0f;}		// must be here for creating AudioClip. Otherwise just null value!
		blankClip.musicClip = AudioClip.Create("Blank",numFrames,numChannels,sampleRate,false,false);
		blankClip.musicClip.SetData(emptyData,0);		// data must be set, otherwise it created a AudioClip CRASH on instantiation

		// Must follow the blank clip's creation, because every compass is prefilled with
		// blankClip.
		instantiateAudioObjects();
		// The first load only assigns clips without scheduling them, and it advances flip.
		loadTracksClip(currentCompass);
	}
	
	// Update is called once per frame
	void Update () {
		if (!running) return;											// if stopped, player must select "Start"

		double time = AudioSettings.dspTime;
		if (time >= finalEventTime) {
			running = false;
			currentCompass = 0;
			return;
		}
		// Each compass is booked once its start is less than deltaTime away, so it is queued on
		// the idle buffer before it is due.
		if (time + deltaTime > nextEventTime) {
			// fill other buffer with new audioclip and schedule it
			loadTracksClip(currentCompass, nextEventTime);
			// The first compass past the last filled one is silent, so playback ends at its start.
			// endBooked keeps that end time from moving as the compass index wraps.
			if ((currentCompass > maxCompassFilled()) && !endBooked ) { 
				finalEventTime = nextEventTime; 
				endBooked = true; 
			}
			currentCompass++;
			currentCompass %= maxCompass;
			// loadTracksClip above uses the current nextEventTime as the start time, so it must
			// advance only afterwards.
			nextEventTime += sampleTime;		// MUST be called after loading clip and scheduling is finished
			
		}
	} // update

	public void stopAllTracks() {
		running = false;
		finalEventTime = 0.0;
		for (int n=0; n < trackBuffer.Length;n++) {
			if (trackBuffer[n] == null) continue;
			if (trackBuffer[n].isPlaying) { trackBuffer[n].Stop();}
		}
		currentCompass = 0;
	}

	// backup buffer must be switched after fill is played and complete
	private void loadTracksClip(int whichCompas, double nextEvent) { 

		for (int trackN = 0; trackN < numTracks; trackN++) {
			// Compasses beyond a track's list, or null entries, play the blank clip, keeping the
			// buffer timing intact.
			if (whichCompas >= tracks[trackN].Count) {
				trackBuffer[trackN + flip*numTracks].clip = blankClip.musicClip; 
			}
			else if (tracks[trackN][whichCompas] == null) {
				trackBuffer[trackN + flip*numTracks].clip = blankClip.musicClip;
			}
			else {
				trackBuffer[trackN + flip*numTracks].clip = tracks[trackN][whichCompas].musicClip;
			}
			trackBuffer[trackN + flip*numTracks].PlayScheduled(nextEvent);
		}
		// Alternates between 0 and 1 so the next compass goes to the other set of sources while
		// this one plays. With numTracks 3 and flip 1, track 1 uses source 4.
		flip = 1 - flip;
	}

	// first time call
	private void loadTracksClip(int whichCompas) {

		for (int trackN = 0; trackN < numTracks; trackN++) {
			if (whichCompas >= tracks[trackN].Count) {
				trackBuffer[trackN + flip*numTracks].clip = blankClip.musicClip; 
			}
			else if (tracks[trackN][whichCompas] == null) {
				trackBuffer[trackN + flip*numTracks].clip = blankClip.musicClip;
			}
			else {
				trackBuffer[trackN + flip*numTracks].clip = tracks[trackN][whichCompas].musicClip;
			}
		}
		flip = 1 - flip;

	}


	private void instantiateAudioObjects() {

		for (int n=0; n< numTracks; n++) {
			System.Collections.Generic.List<musicSample> aTrack = new System.Collections.Generic.List<musicSample>();
			// fill lists with compass
			for (int k=0; k < maxCompass; k++) {
				aTrack.Add(blankClip);
			}
			tracks.Add (aTrack); 
		}

		for (int n=0; n < (2*numTracks); n++) {
			GameObject theAudioObject;
			if (n < numTracks) {
				theAudioObject = new GameObject("Track "+n+ " primary");
			}
			else
				theAudioObject = new GameObject("Track "+n+ " secondary");
			theAudioObject.transform.parent = gameObject.transform;
			theAudioObject.transform.position = gameObject.transform.position; 
			trackBuffer[n] = theAudioObject.AddComponent<AudioSource>();
			trackBuffer[n].loop = false;
			trackBuffer[n].playOnAwake = false;
		}
	}

	public int maxCompassFilled() {
		// find the highest compass filled with a music fragment
		int maxFilled= -1;
		for (int trackN=0; trackN < numTracks; trackN++) {
			for (int compassN=0; compassN < maxCompass; compassN++) {
				// Only a reference equal to blankClip counts as empty.
				if ((tracks[trackN][compassN] != blankClip)  && (compassN > maxFilled)) {
					maxFilled = compassN;
				}
			}
		}
		return maxFilled;
	}

} // class
