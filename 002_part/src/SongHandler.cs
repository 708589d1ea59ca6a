using UnityEngine;

/// <summary>
/// Loads the chosen chart and audio from the saved song name and difficulty at scene start.
/// </summary>
public class SongHandler : MonoBehaviour {

	/// <summary>
	/// songs holds four charts per song in Easy, Medium, Hard, Insane order; songAudios holds one
	/// clip per song.
	/// </summary>
	[Header("GameObjects")]
	// Declaring Game Objects
	public GameObject guitarGameplay;
	public GameObject songPlayer;
	[Header("Audio Sources")]

	// Declaring Audio Sources
	public AudioSource songAudioSource;

	[Header("Songs")]
	// Declaring Song Datas
	public SongData[] songs; 

	// Declaring Audio Clips
	public AudioClip[] songAudios;

	[Header("Song Bools")]
	// Declaring Bool Arrays
	public bool[] songBools; 
	public bool[] diffBools;

	// Use this for initialization
	void Start () {
		// Setting all songs to false
		for (int i = 0; i < songBools.Length; i ++)	{
			// Every flag is cleared first so the checks below see only the saved choice.
			songBools[i] = false;
		}
		// Setting All difficulties to false
		for (int i = 0; i < diffBools.Length; i ++)	{
			diffBools[i] = false;
		}
		// Checking For Song Name
		if(PlayerPrefs.GetString("_Song") == "Game" && PlayerPrefs.GetString("_Difficulty") == "Easy" )	{

			// Calling Song
			songBools[0] = true;
			// Song 0 with difficulty 0 selects chart 0; chart index is song times four plus
			// difficulty.
			diffBools[0] = true;
		}
		// Checking for another difficulty
		if(PlayerPrefs.GetString("_Song") == "Game" && PlayerPrefs.GetString("_Difficulty") == "Medium")	{

			// Calling Song
			songBools[0] = true;
			diffBools[1] = true;
		}
		// Checking for another difficulty
		if(PlayerPrefs.GetString("_Song") == "Game" && PlayerPrefs.GetString("_Difficulty") == "Hard")	{

			// Calling Song
			songBools[0] = true;
			diffBools[2] = true;
		}
		// Checking for another difficulty
		if(PlayerPrefs.GetString("_Song") == "Game" && PlayerPrefs.GetString("_Difficulty") == "Insane")	{

			// Calling Song
			songBools[0] = true;
			diffBools[3] = true;
		}
		// Checking for Game Easy
		if(songBools[0] == true && diffBools[0] == true)	{
			
			// Adjusting to notes
			guitarGameplay.GetComponent<GuitarGameplay>().Playlist[0] = songs[0];
			// Both gameplay and player are given the same chart so notes and scoring match.
			songPlayer.GetComponent<SongPlayer>().Song = songs[0];

			// Adjusting Audio
			songAudioSource.clip = songAudios[0];
		}
		// Checking for Game Medium
		if(songBools[0] == true && diffBools[1] == true)	{
			
			// Adjusting to notes
			guitarGameplay.GetComponent<GuitarGameplay>().Playlist[0] = songs[1];
			songPlayer.GetComponent<SongPlayer>().Song = songs[1];

			// Adjusting Audio
			songAudioSource.clip = songAudios[0];
		}
		// Checking for Game Hard
		if(songBools[0] == true && diffBools[2] == true)	{

			// Adjusting to notes
			guitarGameplay.GetComponent<GuitarGameplay>().Playlist[0] = songs[2];
			songPlayer.GetComponent<SongPlayer>().Song = songs[2];

			// Adjusting Audio
			songAudioSource.clip = songAudios[0];
		}
		// Checking for Game Insane
		if(songBools[0] == true && diffBools[3] == true)	{

			// Adjusting to notes
			guitarGameplay.GetComponent<GuitarGameplay>().Playlist[0] = songs[3];
			songPlayer.GetComponent<SongPlayer>().Song = songs[3];

			// Adjusting Audio
			songAudioSource.clip = songAudios[0];
		}

		// Checking For Song Name 
		if (PlayerPrefs.GetString("_Song") == "Saikai no Yakusoku" && PlayerPrefs.GetString("_Difficulty") == "Easy")	{

			// Calling Song
			songBools[1] = true;
			// Earlier blocks may have set diffBools already; both arrays are cleared beforehand
			// and only one song and difficulty pair can match the saved strings.
			diffBools[0] = true;
		}
		// Checking for another difficulty
		if(PlayerPrefs.GetString("_Song") == "Saikai no Yakusoku" && PlayerPrefs.GetString("_Difficulty") == "Medium")	{

			// Calling Song
			songBools[1] = true;
			diffBools[1] = true;
		}
		// Checking for another difficulty
		if(PlayerPrefs.GetString("_Song") == "Saikai no Yakusoku" && PlayerPrefs.GetString("_Difficulty") == "Hard")	{

			// Calling Song
			songBools[1] = true;
			diffBools[2] = true;
		}
		// Checking for another difficulty
		if(PlayerPrefs.GetString("_Song") == "Saikai no Yakusoku" && PlayerPrefs.GetString("_Difficulty") == "Insane")	{

			// Calling Song
			songBools[1] = true;
			diffBools[3] = true;
		}
		// Checking for Saikai no Yakusoku Easy
		if(songBools[1] == true && diffBools[0] == true)	{
			
			// Adjusting to notes
			guitarGameplay.GetComponent<GuitarGameplay>().Playlist[0] = songs[4];
			// Song 1 with Easy gives chart 1 times 4 plus 0, which is 4.
			songPlayer.GetComponent<SongPlayer>().Song = songs[4];

			// Adjusting Audio
			songAudioSource.clip = songAudios[1];
		}
		// Checking for Saikai no Yakusoku Medium
		if(songBools[1] == true && diffBools[1] == true)	{
			
			// Adjusting to notes
			guitarGameplay.GetComponent<GuitarGameplay>().Playlist[0] = songs[5];
			songPlayer.GetComponent<SongPlayer>().Song = songs[5];

			// Adjusting Audio
			songAudioSource.clip = songAudios[1];
		}
		// Checking for Saikai no Yakusoku Hard
		if(songBools[1] == true && diffBools[2] == true)	{
			
			// Adjusting to notes
			guitarGameplay.GetComponent<GuitarGameplay>().Playlist[0] = songs[6]; 
			songPlayer.GetComponent<SongPlayer>().Song = songs[6];

			// Adjusting Audio
			songAudioSource.clip = songAudios[1];
		}
		// Checking for Saikai no Yakusoku Insane
		if(songBools[1] == true && diffBools[3] == true)	{

			// Adjusting to notes
			guitarGameplay.GetComponent<GuitarGameplay>().Playlist[0] = songs[7]; 
			songPlayer.GetComponent<SongPlayer>().Song = songs[7];

			// Adjusting Audio
			songAudioSource.clip = songAudios[1];
		}
		// Checking For Song Name 
		if (PlayerPrefs.GetString("_Song") == "One Two No Three Four" && PlayerPrefs.GetString("_Difficulty") == "Easy")	{

			// Calling Song
			songBools[2] = true;
			// The song name must match the saved text exactly, including spaces and letter case.
			diffBools[0] = true;
		}
		// Checking for another difficulty
		if(PlayerPrefs.GetString("_Song") == "One Two No Three Four" && PlayerPrefs.GetString("_Difficulty") == "Medium")	{

			// Calling Song
			songBools[2] = true;
			diffBools[1] = true;
		}
		// Checking for another difficulty
		if(PlayerPrefs.GetString("_Song") == "One Two No Three Four" && PlayerPrefs.GetString("_Difficulty") == "Hard")	{

			// Calling Song
			songBools[2] = true;
			diffBools[2] = true;
		}
		// Checking for another difficulty
		if(PlayerPrefs.GetString("_Song") == "One Two No Three Four" && PlayerPrefs.GetString("_Difficulty") == "Insane")	{

			// Calling Song
			songBools[2] = true;
			diffBools[3] = true;
		}
		// Checking for One Two No Three Four Easy
		if(songBools[2] == true && diffBools[0] == true)	{
			
			// Adjusting to notes
			guitarGameplay.GetComponent<GuitarGameplay>().Playlist[0] = songs[8];
			// Song 2 with Easy gives chart 2 times 4 plus 0, which is 8; Insane gives 11, the last
			// entry, so songs needs at least 12 charts.
			songPlayer.GetComponent<SongPlayer>().Song = songs[8];

			// Adjusting Audio
			songAudioSource.clip = songAudios[2];
		}
		// Checking for One Two No Three Four Medium
		if(songBools[2] == true && diffBools[1] == true)	{
			
			// Adjusting to notes
			guitarGameplay.GetComponent<GuitarGameplay>().Playlist[0] = songs[9];
			songPlayer.GetComponent<SongPlayer>().Song = songs[9];

			// Adjusting Audio
			songAudioSource.clip = songAudios[2];
		}
		// Checking for One Two No Three Four Hard
		if(songBools[2] == true && diffBools[2] == true)	{
			// Adjusting to notes	
			guitarGameplay.GetComponent<GuitarGameplay>().Playlist[0] = songs[10];
			songPlayer.GetComponent<SongPlayer>().Song = songs[10];

			// Adjusting Audio
			songAudioSource.clip = songAudios[2];
		}
		// Checking for One Two No Three Four Insane
		if(songBools[2] == true && diffBools[3] == true)	{
			
			// Adjusting to notes
			guitarGameplay.GetComponent<GuitarGameplay>().Playlist[0] = songs[11];
			// If no saved pair matches, nothing is assigned and the inspector values stay in
			// place.
			songPlayer.GetComponent<SongPlayer>().Song = songs[11];

			// Adjusting Audio
			songAudioSource.clip = songAudios[2];
		}
	}
}
