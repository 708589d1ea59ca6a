using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The scene's sample library. Single instance set in Awake, so the GUI can read it while drawing.
/// </summary>
public class musicDatabase : MonoBehaviour {

	public static musicDatabase Instance;
	public List<musicSample> samples = new List<musicSample>();

	private void Awake () { Instance = this; }

	// number of samples that may go on this track
	public int numSamplesInTrack(int track) {
		int count = 0;
		for (int n = 0; n < samples.Count; n++) {
			if (samples[n].allowedTrack == track) count++;
		}
		return count;
	}
}
