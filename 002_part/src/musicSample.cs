using UnityEngine;

/// <summary>
/// One sample of the sequencer's library, set up in the inspector: the name shown on its button,
/// the track it may go on (the blank clip has -1) and its clip.
/// </summary>
[System.Serializable]
public class musicSample {
	public string itemName;
	public int allowedTrack;
	public AudioClip musicClip;
}
