using UnityEngine;

/// <summary>
/// Plays the song's audio on this object's AudioSource and tells the current beat from its play
/// position. Tells the GuitarGameplay on the same object when the clip has played to its end.
/// </summary>
public class SongPlayer : MonoBehaviour {

	// Instancing the Script
	public static SongPlayer instance;

	// The chart being played; SongHandler sets it
	public SongData Song;

	// The source playing the song's clip; SongHandler sets the clip
	protected AudioSource Source;

	// Set by Play and cleared by Pause, so a source that stops while it is set has reached the end
	protected bool playing;

	void Awake () {
		// The last SongPlayer to wake becomes the shared instance.
		instance = this;
		Source = GetComponent<AudioSource>();
	}

	void Update () {
		// The source stops by itself at the clip's end. Clearing the flag first makes this run once.
		if(playing && !Source.isPlaying)
		{
			playing = false;
			GetComponent<GuitarGameplay>().OnSongFinished();
		}
	}

	// Starts the song, or resumes it after Pause
	public void Play () {
		Source.Play();
		playing = true;
	}

	// Pauses the song at its current position
	public void Pause () {
		playing = false;
		Source.Pause();
	}

	public bool IsPlaying () {
		return Source.isPlaying;
	}

	/// <summary>
	/// The beat at the audio's play position. True adds the beats by which the audio comes late.
	/// </summary>
	public float GetCurrentBeat (bool withAudioOffset) {
		float beat = MyMath.SecondsToBeats(Source.time, Song.BeatsPerMinute);
		if(withAudioOffset)
		{
			beat += Song.AudioStartBeatOffset;
		}
		return beat;
	}
}
