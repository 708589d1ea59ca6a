using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The music sequencer, through the example's sequencer scene: 3 tracks, 4 compasses of 1 s.</summary>
public class SequencerTests
{
	/// <summary>The dsp times at which the source started the clip, from the `[audio]` lines.</summary>
	static double[] Starts(string output, string source, string clip) =>
		Regex.Matches(output, Regex.Escape("[audio] " + source + ": plays " + clip + " at dsp ") + @"([\d.]+)")
			.Select(m => double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture)).ToArray();

	/// <summary>The dsp times of all scheduled starts of the track sources.</summary>
	static double[] AllStarts(string output) =>
		Regex.Matches(output, @"\[audio\] Track \d (primary|secondary): plays \S+ at dsp ([\d.]+)")
			.Select(m => double.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture)).ToArray();

	[Fact]
	public void MakeMusicAndPlayIt()
	{
		var output = Scene.Play("sequencer",
			"click Start", "frames 1", "gui", "click Ok",
			"click Empty #2", "click Beat", "click Ok",
			"click Start", "frames 1", "show Dancer", "wait 3", "show Dancer");
		int picked = output.IndexOf("[audio] Sample Tester: plays Beat");
		Assert.True(picked > 0);
		Assert.Contains("label \"No music in tracks!\"", output.Substring(0, picked));
		Assert.DoesNotContain("[audio] Track", output.Substring(0, picked));
		// Compass 1 on the secondary sources, compass 2 (Beat) on the primaries one second later.
		double start = Starts(output, "Track 3 secondary", "Blank")[0];
		Assert.Equal(start + 1, Starts(output, "Track 0 primary", "Beat").Single(), 3);
		Assert.Contains("dancing=True", output);
		Assert.Contains("dancing=False", Scene.Line(output.Substring(output.LastIndexOf("Dancer active")), "Animator"));
		// The first compass past the last filled one is booked, then playback ends.
		Assert.Equal(start + 2, AllStarts(output).Max(), 3);
	}

	[Fact]
	public void PickerOffersTheTracksSamplesAssignsCopiesCancelsAndClears()
	{
		var output = Scene.Play("sequencer",
			"click Empty #5", "frames 1", "gui", "click Groove", "click Cancel", "frames 1", "gui",
			"click Empty #5", "click Groove", "click \"Copy to ALL compass in the track\"", "click Ok",
			"click Groove #2", "frames 1", "gui", "click Empty", "click Ok", "frames 1", "gui");
		output = output.Replace("\r", "");
		var frames = output.Split("button \"Make Music\"");
		// The picker of track 2: Empty, then only track 2's samples.
		Assert.Contains("button \"Empty\"\nbutton \"Bass\"\nbutton \"Groove\"\nlabel \"Currently selected sample: Empty\"", output);
		Assert.DoesNotContain("button \"Beat\"", output);
		Assert.DoesNotContain("button \"Melody\"", output);
		Assert.Contains("[audio] Sample Tester: plays Groove", output);
		Assert.Contains("[audio] Sample Tester: stops Groove", output);
		// Cancel kept the compass empty.
		Assert.Contains("label \"Track 2\"\nbutton \"Empty\"\nbutton \"Empty\"\nbutton \"Empty\"\nbutton \"Empty\"\n", frames[1]);
		// Copy to all filled the whole track; a filled compass opens with its sample selected.
		Assert.Contains("label \"Currently selected sample: Groove\"", output);
		// Empty put back in compass 2 only.
		Assert.Contains("label \"Track 2\"\nbutton \"Groove\"\nbutton \"Empty\"\nbutton \"Groove\"\nbutton \"Groove\"\n", frames.Last());
	}

	[Fact]
	public void PlaybackEndsAfterTheLastFilledCompassOfAnyTrack()
	{
		// Melody in track 3, compass 3 (the 11th Empty), then Beat in track 1, compass 1.
		var output = Scene.Play("sequencer",
			"click Empty #11", "click Melody", "click Ok", "click Empty #1", "click Beat", "click Ok",
			"click Start", "wait 6", "show Sequencer", "show Dancer");
		double start = Starts(output, "Track 3 secondary", "Beat").Single();
		Assert.Equal(start + 2, Starts(output, "Track 5 secondary", "Melody").Single(), 3);
		// Compass 4 is booked silent and playback ends at its start: nothing after it.
		Assert.Equal(start + 3, AllStarts(output).Max(), 3);
		Assert.Equal(12, AllStarts(output).Length);
		var sequencer = Scene.Line(output, "sequenzer:");
		Assert.Contains("running=False", sequencer);
		Assert.Contains("finalEventTime=" + (start + 3).ToString("0.###", CultureInfo.InvariantCulture), sequencer);
		Assert.Contains("dancing=False", Scene.Line(output, "Animator:"));

		// Emptying both compasses again leaves nothing to play.
		output = Scene.Play("sequencer",
			"click Empty #1", "click Beat", "click Ok", "click Beat", "click Empty", "click Ok",
			"click Start", "frames 1", "gui");
		Assert.Contains("label \"No music in tracks!\"", output);
		Assert.DoesNotContain("[audio] Track", output);
	}

	[Fact]
	public void StopEndsPlaybackAtOnce()
	{
		var output = Scene.Play("sequencer",
			"click Empty #1", "click Beat", "click \"Copy to ALL compass in the track\"", "click Ok",
			"click Start", "wait 1", "click Stop", "frames 1", "show Sequencer", "show Dancer", "gui");
		int stop = output.IndexOf("[audio] Track 3 secondary: stops Beat");
		Assert.True(stop > 0, output);
		// The compass booked on the other sources before Stop never starts.
		Assert.DoesNotContain("plays", output.Substring(stop));
		Assert.Contains("running=False", Scene.Line(output, "sequenzer:"));
		Assert.Contains("dancing=False", Scene.Line(output, "Animator:"));
		Assert.Contains("button \"Start\"", output.Substring(stop));

		// With the last compass filled the track loops until Stop.
		output = Scene.Play("sequencer",
			"click Empty #1", "click Beat", "click \"Copy to ALL compass in the track\"", "click Ok",
			"click Start", "wait 6", "show Sequencer");
		Assert.Equal(6, Starts(output, "Track 3 secondary", "Beat").Length + Starts(output, "Track 0 primary", "Beat").Length);
		Assert.Contains("running=True", Scene.Line(output, "sequenzer:"));
	}

	[Fact]
	public void MuteToggleForcesBothSourcesOfItsTrack()
	{
		var output = Scene.Play("sequencer",
			"click \"Track Volume\"", "gui", "slide 2 0.5", "show \"Track 1 primary\"", "show \"Track 4 secondary\"",
			"click \"Track 2\"", "frames 1", "show \"Track 1 primary\"", "show \"Track 4 secondary\"", "show \"Track 0 primary\"",
			"click \"Track 2\"", "frames 1", "show \"Track 1 primary\"", "show \"Track 4 secondary\"");
		Assert.Contains("toggle \"Track 3\" on", output);
		Assert.Contains("slider 3 1 (0..1)", output);
		var volumes = Regex.Matches(output, @"AudioSource: .* volume=([\d.]+)").Select(m => m.Groups[1].Value).ToArray();
		// Slide: both at 0.5; off: both 0, track 1 untouched; on again: both 1, not the slid value.
		Assert.Equal(new[] { "0.5", "0.5", "0", "0", "1", "1", "1" }, volumes);
	}
}
