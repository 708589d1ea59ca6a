// The game scene's objects (names as `show`, `call` and `tree` take them):
//   Song Handler (SongHandler: twelve charts, clips SongAudio0..2); Characters (CharacterSpawnHandler)
//     with Eri1..4, Akane1..3, Sensei1..3, Sakura1..5 (Animator; hidden HandTrail1, HandTrail2).
//   Guitar (GuitarGameplay, SongPlayer, ControlInput, StartSong, InGameMenu, AudioSource,
//     PauseController) with Guitar Neck (Renderer); StringButton1..4 (keys A, S, D, F) with Paddle,
//     Socket, Light, KeyCode Label, Sparks; the note prefab Note (outside the scene).
//   Main Camera (Camera, Animator), GameplayCamera; Sounds (AudioSource: Voice1..6, SongEnd).
//   HUD: Score/ScoreLabel, Streak, StreakNumber, Multi (Animator)/MultiLabel, MultiPop, StreakPop
//     (Animator)/StreakCount, ComboBack (Animator), ComboPart, ComboShot1..5, PauseButton
//     (AnimatedButton, PopupOpener of PausePopup). Effects: ButtonPress1..4, ButtonTrail1..4.
//   Results (hidden): WinText, SongTitle, CoinsWon, ScoreResult, NotesResult, StreakResult.
//   PauseBack (hidden) with PausePopup, whose ResumeButton has GamePause.
// Charts: 60 BPM; song s, difficulty d (chart 4s + d) has 2 + d notes at beats 3, 4, 5, ... in
// lanes s, s + 1, ... (mod 4), the last held one beat (on Insane the last two, so that their holds
// overlap). The song starts 1 s after the scene, so a note of beat T is in the hit zone T seconds
// after the scene starts. Each clip lasts 8 s.
// Not read by the code and left empty: GuitarGameplay.notesGO.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>The gameplay scene: the guitar, its lanes and notes, the dancer, the HUD and the pause menu.</summary>
	static void Game()
	{
		GameObject Hidden(string name, GameObject parent, params System.Type[] types)
		{
			var go = Make(name, parent, types);
			go.SetActive(false);
			return go;
		}
		Text Label(string name, GameObject parent, string text)
		{
			var label = Make(name, parent, typeof(Text)).GetComponent<Text>();
			label.text = text;
			return label;
		}
		Renderer Art(string name, GameObject parent, string material)
		{
			var renderer = Make(name, parent, typeof(Renderer)).GetComponent<Renderer>();
			renderer.sharedMaterial = new Material(Shader.Find("Diffuse")) { name = material };
			return renderer;
		}

		// The handlers come first, so that their Start hands over the chart and the outfit before
		// the guitar's Start reads them.
		var songHandler = Make("Song Handler", null, typeof(SongHandler)).GetComponent<SongHandler>();
		var characters = Make("Characters", null, typeof(CharacterSpawnHandler));
		var spawn = characters.GetComponent<CharacterSpawnHandler>();
		GameObject[] Outfits(string name, int count, out GameObject[] trails1, out GameObject[] trails2)
		{
			var outfits = new GameObject[count];
			trails1 = new GameObject[count];
			trails2 = new GameObject[count];
			for (int i = 0; i < count; i++)
			{
				outfits[i] = Make(name + (i + 1), characters, typeof(Animator));
				outfits[i].transform.position = new Vector3(0, 0, 25);
				outfits[i].transform.eulerAngles = new Vector3(0, 180, 0);
				trails1[i] = Hidden("HandTrail1", outfits[i]);
				trails2[i] = Hidden("HandTrail2", outfits[i]);
				if (i > 0 || name != "Eri") outfits[i].SetActive(false);
			}
			return outfits;
		}
		spawn.eriOutfits = Outfits("Eri", 4, out spawn.eriHandTrail1, out spawn.eriHandTrail2);
		spawn.akaneOutfits = Outfits("Akane", 3, out spawn.akaneHandTrail1, out spawn.akaneHandTrail2);
		spawn.senseiOutfits = Outfits("Sensei", 3, out spawn.senseiHandTrail1, out spawn.senseiHandTrail2);
		spawn.sakuraOutfits = Outfits("Sakura", 5, out spawn.sakuraHandTrail1, out spawn.sakuraHandTrail2);
		spawn.eriOutfit = new bool[4];
		spawn.akaneOutfit = new bool[3];
		spawn.senseiOutfit = new bool[3];
		spawn.sakuraOutfit = new bool[5];

		// The guitar, its neck and the four lanes.
		var guitar = Make("Guitar", null, typeof(GuitarGameplay), typeof(SongPlayer), typeof(ControlInput), typeof(StartSong),
			typeof(InGameMenu), typeof(AudioSource), typeof(PauseController));
		var game = guitar.GetComponent<GuitarGameplay>();
		var source = guitar.GetComponent<AudioSource>();
		source.playOnAwake = false;
		Art("Guitar Neck", guitar, "Guitar Neck");
		var colors = new[] { new Color(0, 1, 0), new Color(1, 0, 0), new Color(1, 1, 0), new Color(0, 0, 1) };
		var keys = new[] { KeyCode.A, KeyCode.S, KeyCode.D, KeyCode.F };
		for (int i = 0; i < 4; i++)
		{
			var button = Make("StringButton" + (i + 1), null, typeof(StringButton));
			button.transform.position = new Vector3(i - 2, 0, 1.5f);
			button.GetComponent<StringButton>().Color = colors[i];
			button.GetComponent<StringButton>().Key = keys[i];
			Art("Paddle", button, "Paddle" + (i + 1));
			Art("Socket", button, "Socket" + (i + 1));
			Make("Light", button, typeof(Light));
			Art("KeyCode Label", button, "Key " + keys[i]);
			Art("Sparks", button, "Sparks").gameObject.AddComponent<ParticleEmitter>();
		}
		var note = Make("Note", null, typeof(Renderer));
		note.GetComponent<Renderer>().sharedMaterial = new Material(Shader.Find("Diffuse")) { name = "Note" };
		game.NotePrefab = Host.Prefab(note);

		// Twelve charts, one clip a song; the inspector holds the first chart for a start with no
		// saved song.
		songHandler.songs = new SongData[12];
		for (int s = 0; s < 3; s++)
			for (int d = 0; d < 4; d++)
			{
				var chart = new SongData { BeatsPerMinute = 60 };
				for (int k = 0; k < 2 + d; k++)
					chart.Notes.Add(new Note { Time = 3 + k, StringIndex = (s + k) % 4, Length = k == 1 + d || k == 3 ? 1 : 0 });
				songHandler.songs[4 * s + d] = chart;
			}
		songHandler.songAudios = new[] { Silence("SongAudio0", 8), Silence("SongAudio1", 8), Silence("SongAudio2", 8) };
		songHandler.songBools = new bool[3];
		songHandler.diffBools = new bool[4];
		songHandler.guitarGameplay = guitar;
		songHandler.songPlayer = guitar;
		songHandler.songAudioSource = source;
		game.Playlist = new[] { songHandler.songs[0] };
		guitar.GetComponent<SongPlayer>().Song = songHandler.songs[0];
		source.clip = songHandler.songAudios[0];

		// The dancer: Eri's first outfit until the saved one is handed over.
		spawn.guitar = guitar;
		game.player = spawn.eriOutfits[0];
		game.playerAnim = spawn.eriOutfits[0].GetComponent<Animator>();
		game.handTrail1 = spawn.eriHandTrail1[0];
		game.handTrail2 = spawn.eriHandTrail2[0];
		game.rotateY = 180;
		var start = guitar.GetComponent<StartSong>();
		start.player = game.playerAnim;
		start.startDelay = 1;

		// Cameras and the sounds of voices and the song's end.
		var camera = Make("Main Camera", null, typeof(Camera), typeof(Animator));
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 6, -4);
		game.camAnim = camera.GetComponent<Animator>();
		game.gameplayCam = Make("GameplayCamera", null, typeof(Camera));
		var sounds = Make("Sounds", null, typeof(AudioSource)).GetComponent<AudioSource>();
		sounds.playOnAwake = false;
		game.sounds = sounds;
		game.endSound = Silence("SongEnd", 2);
		game.voices = new AudioClip[6];
		for (int i = 0; i < 6; i++) game.voices[i] = Silence("Voice" + (i + 1), 1);

		// The HUD: score, streak, multiplier, popups, combo effects and the pause button.
		var hud = Make("HUD");
		game.scoreGO = Make("Score", hud);
		game.labelScore = Label("ScoreLabel", game.scoreGO, "0");
		game.streakGO = Make("Streak", hud);
		game.streakNumGO = Make("StreakNumber", hud);
		game.labelStreak = game.streakNumGO.AddComponent<Text>();
		game.multiGO = Make("Multi", hud, typeof(Animator));
		game.multiAnim = game.multiGO.GetComponent<Animator>();
		game.labelMulti = Label("MultiLabel", game.multiGO, "x1");
		game.multiPop = Hidden("MultiPop", hud);
		game.streakPop = Hidden("StreakPop", hud, typeof(Animator));
		game.streakCount = Label("StreakCount", game.streakPop, "");
		game.graphicBack1 = Make("ComboBack", hud, typeof(Animator));
		game.comboAnim = game.graphicBack1.GetComponent<Animator>();
		game.comboPart = Hidden("ComboPart", hud);
		game.comboPartShots = new GameObject[5];
		for (int i = 0; i < 5; i++) game.comboPartShots[i] = Hidden("ComboShot" + (i + 1), hud);
		var pauseButton = Make("PauseButton", hud, typeof(AnimatedButton), typeof(PopupOpener));
		game.pauseButton = pauseButton;
		var effects = Make("Effects");
		game.buttonPress1 = Hidden("ButtonPress1", effects);
		game.buttonPress2 = Hidden("ButtonPress2", effects);
		game.buttonPress3 = Hidden("ButtonPress3", effects);
		game.buttonPress4 = Hidden("ButtonPress4", effects);
		game.buttonTrail1 = Hidden("ButtonTrail1", effects);
		game.buttonTrail2 = Hidden("ButtonTrail2", effects);
		game.buttonTrail3 = Hidden("ButtonTrail3", effects);
		game.buttonTrail4 = Hidden("ButtonTrail4", effects);

		// The results panel of the song's end.
		game.completeGO = Hidden("Results", null);
		game.winText = Label("WinText", game.completeGO, "");
		game.songText = Label("SongTitle", game.completeGO, "");
		game.coinsWinText = Label("CoinsWon", game.completeGO, "");
		game.labelScoreComp = Label("ScoreResult", game.completeGO, "");
		game.labelNotesComp = Label("NotesResult", game.completeGO, "");
		game.labelStreakComp = Label("StreakResult", game.completeGO, "");

		// Score rules: a multiplier of at most 4, a win from 60 %, a loss below it.
		game.multiMax = 4;
		game.winDetermine = 60;
		game.loseDetermine = 59;
		game.clearDetermine = 101;
		game.multiPopWait = 1;
		game.hitPartWait = 0.5f;
		game.comboStreakSet = new float[] { 3, 10, 20, 30, 40 };
		game.comboStreakPop = new float[] { 5, 10, 20, 30, 40, 50 };
		game.streakPopBools = new bool[6];
		game.voiceBools = new bool[6];
		game.voiceChecks = new bool[6];
		game.multiPopChecks = new bool[20];
		game.multiShakes = new bool[20];
		game.shakeChecks = new bool[20];
		game.buttonChecks = new bool[4];

		// Pause: the button turns interactable after 2 s; the popup sits on the back panel.
		var pause = guitar.GetComponent<PauseController>();
		pause.guitarGameplay = guitar;
		pause.pauseWait = 2;
		pause.pauseBut = pauseButton.GetComponent<AnimatedButton>();
		pause.pausePop = pauseButton.GetComponent<PopupOpener>();
		pause.pauseGO = pauseButton;
		pause.backGO = Hidden("PauseBack", null);
		var popup = Make("PausePopup", pause.backGO);
		popup.SetActive(false);
		pause.pausePop.popup = popup;
		Make("ResumeButton", popup, typeof(GamePause));
	}
}
