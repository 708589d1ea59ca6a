using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One chart: its tempo, its notes, and how late the song's audio comes.
/// </summary>
[System.Serializable]
public class SongData {

	// Tempo of the song
	public float BeatsPerMinute;

	// Beats by which the audio comes late; SongPlayer.GetCurrentBeat(true) adds them
	public float AudioStartBeatOffset;

	// Notes of the chart, in the order they are played
	public List<Note> Notes = new List<Note>();
}
