using UnityEngine;

/// <summary>
/// One note of a chart, timed in beats.
/// </summary>
[System.Serializable]
public class Note {

	// Beat at which the note is due
	public float Time;

	// Beats the note is held; 0 for a note with no trail
	public float Length;

	// Lane of the note, 0 to 3
	public int StringIndex;
}
