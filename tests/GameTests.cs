using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Part 002's gameplay, through the example's game scene.</summary>
/// <remarks>
/// The scene's charts run at 60 BPM and the song starts 1 s (frame 61) after the scene, so at frame
/// N the beat is (N - 61) / 60, and a note of beat T sits mid hit zone at frame 60 T + 1, that is
/// after `wait T`. With no saved song the inspector chart plays: lane 0 (A) at beat 3, lane 1 (S) at
/// beat 4, held one beat.
/// </remarks>
public class GameTests
{
	static string Saved(string song, string difficulty) => "string\t_Song\t" + song + "\nstring\t_Difficulty\t" + difficulty;

	/// <summary>The value of a GuitarGameplay field at each `show Guitar`, in order.</summary>
	static float[] Values(string output, string field) =>
		Regex.Matches(output, "GuitarGameplay: .* " + field + "=([^ ]+)")
			.Select(m => float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture)).ToArray();

	/// <summary>The x of each note (its lane - 2), in the chart's order.</summary>
	static int[] NoteXs(string output) =>
		Regex.Matches(output, @"^Note\(Clone\) active=\w+ pos=\((-?\d+),", RegexOptions.Multiline)
			.Select(m => int.Parse(m.Groups[1].Value)).ToArray();

	/// <summary>The text of a UI Text at each `show` of that object, in order.</summary>
	static string[] Texts(string output, string name) =>
		Regex.Matches(output, "^" + name + " active=.*\n  Text: text=\"(.*)\"", RegexOptions.Multiline)
			.Select(m => m.Groups[1].Value).ToArray();

	[Fact]
	public void SavedSongDifficultyAndOutfitAreHandedToTheGuitar()
	{
		Scene.Prefs = Saved("One Two No Three Four", "Hard") + "\nstring\t_CharOutfit\tsakuraOutfit[3]";
		var output = Scene.Play("game", "wait 1.1", "tree", "wait 1.9", "tap D", "show Sakura4", "show Sakura1", "show Eri1");
		Assert.Contains("[audio] Guitar: plays SongAudio2", output);
		Assert.Equal(new[] { 0, 1, -2, -1 }, NoteXs(output));  // chart 10: four notes from lane 2
		// Only Sakura's fourth outfit shows; it dances, and the hit reached its Animator.
		Assert.Contains("Sakura4 active=True", output);
		Assert.Contains("Animator: state=Entry combo1=True dancing=True", output);
		Assert.Contains("Sakura1 active=False", output);
		Assert.Contains("Eri1 active=False", output);
	}

	[Fact]
	public void WithNothingSavedTheInspectorChartPlaysAndNoOutfitShows()
	{
		var output = Scene.Play("game", "wait 1.1", "tree");
		Assert.Contains("[audio] Guitar: plays SongAudio0", output);
		Assert.Equal(new[] { -2, -1 }, NoteXs(output));
		Assert.Contains("  Eri1 active=False", output);
	}

	[Fact]
	public void PlayingASongScoresHitsCountsMissesAndPaysCoinsAtTheEnd()
	{
		Scene.Prefs = "int\t_Coins\t50";
		var output = Scene.Play("game", "wait 0.9", "show Guitar", "wait 2.1", "tap A", "show Guitar",
			"wait 2", "show Guitar", "wait 5", "show Results", "show NotesResult", "show WinText", "prefs");
		Assert.True(output.IndexOf("clip=SongAudio0 playing=False") < output.IndexOf("[audio] Guitar: plays SongAudio0"));
		Assert.Equal(new float[] { 0, 10, 10 }, Values(output, "Score"));
		Assert.Equal(new float[] { 0, 1, 0 }, Values(output, "Streak"));
		Assert.Equal(new float[] { 0, 1, 1 }, Values(output, "NumNotesHit"));
		Assert.Equal(new float[] { 0, 0, 1 }, Values(output, "NumNotesMissed"));
		Assert.Contains("[audio] Guitar: ends SongAudio0", output);
		Assert.Contains("Results active=True", output);
		Assert.Equal(new[] { "1 / 2 (50%)" }, Texts(output, "NotesResult"));
		Assert.Equal(new[] { "You Lose!" }, Texts(output, "WinText"));
		Assert.Contains("_Coins = 100", output);
	}

	[Fact]
	public void PauseWaitsForPauseWaitThenPausesAndResumes()
	{
		var output = Scene.Play("game",
			"wait 1.2", "tap Escape", "wait 0.3", "show PauseButton",
			"call Guitar PauseController.PauseGame", "wait 3", "show PauseButton", "show PauseBack", "show PausePopup",
			"call ResumeButton GamePause.ResumeGame", "show PauseBack", "wait 0.6", "show PauseButton",
			"tap Escape", "show PauseBack", "call Guitar PauseController.ResumeGame", "show PauseBack");
		// Escape before pauseWait does nothing; time stands still while paused, so the button
		// stays locked until 0.5 s more of play after the resume.
		Assert.Equal(new[] { "False", "False", "True" }, Regex.Matches(output, "interactable=(\\w+)").Select(m => m.Groups[1].Value));
		Assert.Contains("[audio] Guitar: pauses SongAudio0 at 0.5 s", output);
		Assert.Contains("[audio] Guitar: resumes SongAudio0 at 0.5 s", output);
		Assert.Contains("[audio] Guitar: pauses SongAudio0 at 1.117 s", output);
		Assert.Contains("[audio] Guitar: resumes SongAudio0 at 1.117 s", output);
		Assert.Equal(new[] { "True", "False", "True", "False" }, Regex.Matches(output, "^PauseBack active=(\\w+)", RegexOptions.Multiline).Select(m => m.Groups[1].Value));
		Assert.Contains("PausePopup active=True", output);
		Assert.Contains("PauseButton active=False", output);
		Assert.Equal(2, Regex.Matches(output, "\\[audio\\] Guitar: pauses").Count);
	}

	[Fact]
	public void HitsCountOnlyStrictlyInsideTheHitZoneAndCoinsGetTheFlooredPercentage()
	{
		// Medium: A at beat 3, S at beat 4, D at beat 5. The zone (0.95 < z < 2.4) is open from
		// beat T - 1.22 to T - 0.785, frames 60 T - 12 to 60 T + 13.
		Scene.Prefs = Saved("Game", "Medium") + "\nint\t_Coins\t50";
		var output = Scene.Play("game",
			"frames 166", "tap A", "show Guitar", "tap A", "show Guitar",  // frames 167 and 168
			"frames 85", "tap S", "show Guitar",                              // frame 254
			"frames 58", "tap D", "show Guitar",                              // frame 313
			"wait 6", "show NotesResult", "show CoinsWon", "prefs");
		Assert.Equal(new float[] { 0, 1, 1, 2 }, Values(output, "NumNotesHit"));
		Assert.Equal(new float[] { 0, 0, 0, 1 }, Values(output, "NumNotesMissed"));
		Assert.Equal(new[] { "2 / 3 (66%)" }, Texts(output, "NotesResult"));
		Assert.Equal(new[] { "66" }, Texts(output, "CoinsWon"));
		Assert.Contains("_Coins = 116", output);
	}

	[Fact]
	public void MultiplierIsStreakOverTenRoundedUpAtMostMultiMaxAndAMissResetsIt()
	{
		var output = Scene.Play("game",
			"wait 2", "set Guitar GuitarGameplay.Streak 10", "frames 1", "show Guitar",
			"set Guitar GuitarGameplay.Streak 11", "frames 1", "show Guitar",
			"set Guitar GuitarGameplay.Streak 45", "frames 56", "tap A", "show Guitar", "show MultiLabel",
			"wait 2", "show Guitar", "show MultiLabel");
		Assert.Equal(new float[] { 1, 2, 4, 1 }, Values(output, "Multiplier"));
		Assert.Equal(new float[] { 0, 0, 40, 40 }, Values(output, "Score"));
		Assert.Equal(new float[] { 10, 11, 46, 0 }, Values(output, "Streak"));
		Assert.Equal(new[] { "x4", "x1" }, Texts(output, "MultiLabel"));
	}

	[Fact]
	public void AHeldNoteScoresWhileHeldUntilItsEnd()
	{
		// The S note of beat 4 lasts one beat: held from beat 3, it pays 10 a second for a second.
		var held = Scene.Play("game", "wait 4", "press S", "wait 1.5", "release S", "show ScoreLabel");
		var tapped = Scene.Play("game", "wait 4", "tap S", "wait 1.5", "show ScoreLabel");
		Assert.Equal(new[] { "20" }, Texts(held, "ScoreLabel"));
		Assert.Equal(new[] { "10" }, Texts(tapped, "ScoreLabel"));

		// Insane: F held from beat 6 ends at frame 421 while A, held from beat 7 at frame 410, goes on.
		Scene.Prefs = Saved("Game", "Insane");
		var overlap = Scene.Play("game", "frames 360", "press F", "frames 50", "press A", "frames 15", "show ButtonTrail4", "show ButtonTrail1");
		Assert.Contains("ButtonTrail4 active=False", overlap);
		Assert.Contains("ButtonTrail1 active=True", overlap);
	}

	[Fact]
	public void WinFromWinDetermineBelowClearDetermineLoseAtMostLoseDetermine()
	{
		// Before the song starts (frame 61), as the results of 59 % and 60 %.
		string Percent(int hit) => "set Guitar GuitarGameplay.NumNotesHit " + hit + "\nset Guitar GuitarGameplay.NumNotesMissed " + (100 - hit) + "\nframes 1";
		const string finish = "call Guitar GuitarGameplay.OnSongFinished\nshow WinText";
		var output = Scene.Play("game", "frames 1",
			Percent(59), finish,
			Percent(60), "set Guitar GuitarGameplay.clearDetermine 60", finish,
			"set Guitar GuitarGameplay.clearDetermine 101", finish);
		Assert.Equal(new[] { "You Lose!", "You Lose!", "You Win!" }, Texts(output, "WinText"));
	}
}
