using UnityEngine;

public static partial class Scenes
{
	/// <summary>The music sequencer: the scheduler, the sample library and the grid editor with its dancer.</summary>
	static void Sequencer()
	{
		var sequencer = Make("Sequencer", null, typeof(sequenzer)).GetComponent<sequenzer>();
		// One compass is 44100 frames at 44100 Hz: one second.
		sequencer.sampleLengthBy = sequenzer.sampleLength.Number_of_frames;
		sequencer.numFrames = 44100;
		sequencer.sampleRate = 44100;
		sequencer.numTracks = 3;
		sequencer.maxCompass = 4;
		// Stopped until the user presses Start: the GUI opens on the grid editor and draws Start
		// only while stopped.
		sequencer.running = false;

		var database = Make("Music Database", null, typeof(musicDatabase)).GetComponent<musicDatabase>();
		string[][] names = { new[] { "Beat", "Clap" }, new[] { "Bass", "Groove" }, new[] { "Melody", "Chords" } };
		for (int track = 0; track < names.Length; track++)
			foreach (var name in names[track])
				database.samples.Add(new musicSample { itemName = name, allowedTrack = track, musicClip = Silence(name, 1f) });

		var dancer = Make("Dancer", null, typeof(Animator));
		Make("Sequencer GUI", null, typeof(sequencerGUI)).GetComponent<sequencerGUI>().bailaor = dancer.GetComponent<Animator>();
	}
}
