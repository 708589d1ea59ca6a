using UnityEngine;

/// <summary>
/// Converts between beats and seconds at a given tempo.
/// </summary>
public static class MyMath {

	// Example: 2 beats at 120 BPM last 1 second.
	public static float BeatsToSeconds(float beats, float bpm)
	{
		return beats * 60f / bpm;
	}

	// Example: 1 second at 120 BPM is 2 beats.
	public static float SecondsToBeats(float seconds, float bpm)
	{
		return seconds * bpm / 60f;
	}
}
