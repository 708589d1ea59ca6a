using UnityEngine;
using System;

/// <summary>
/// Handles quitting and the full progress reset from the menu.
/// </summary>
public class PauseMMController : MonoBehaviour
{
	// Function to close game
	public void QuitGame () {
		
		// Quits Game
		Application.Quit();
	}

	// Function to reset level information
	public void ResetGame() {

		// Setting All Boolean back to False
		SongLvlSel.instance.easy = false;
		// Clears the selection and unlock flags in memory too, since only the saved keys below are
		// written, not read back.
		SongLvlSel.instance.medium = false;
		SongLvlSel.instance.hard = false;
		SongLvlSel.instance.insane = false;
		SongLvlSel.instance.nightClub = false;
		SongLvlSel.instance.bar = false;
		SongLvlSel.instance.beach = false;
		SongLvlSel.instance.streets = false;
		SongLvlSel.instance.downtown = false;
		SongLvlSel.instance.schoolClass = false;
		SongLvlSel.instance.game = false;
		SongLvlSel.instance.songStart = false;
		SongLvlSel.instance.eri = false;
		SongLvlSel.instance.akane = false;
		SongLvlSel.instance.sensei = false;
		SongLvlSel.instance.sakura = false;
		
		// Setting All Arrays to false
		for (int i = 0; i < SongLvlSel.instance.eriOutfit.Length; i++)	{
			// Only values are cleared, so each array keeps its length.
			SongLvlSel.instance.eriOutfit[i] = false;
		}
		for (int i = 0; i < SongLvlSel.instance.akaneOutfit.Length; i++)	{
			SongLvlSel.instance.akaneOutfit[i] = false;
		}
		for (int i = 0; i < SongLvlSel.instance.senseiOutfit.Length; i++)	{
			SongLvlSel.instance.senseiOutfit[i] = false;
		}
		for (int i = 0; i < SongLvlSel.instance.sakuraOutfit.Length; i++)	{
			SongLvlSel.instance.sakuraOutfit[i] = false;
		}

		// Turning All Outfits Off 
		for (int i = 0; i < SongLvlSel.instance.eriOutfits.Length; i++) 	{
			// Indexes the second array by the first one's length, so each second outfit array
			// needs at least as many entries or this throws.
			SongLvlSel.instance.eriOutfits[i].SetActive(false);
			SongLvlSel.instance.eriOutfits2[i].SetActive(false);
		}
		for (int i = 0; i < SongLvlSel.instance.akaneOutfits.Length; i++) 	{
			SongLvlSel.instance.akaneOutfits[i].SetActive(false);
			SongLvlSel.instance.akaneOutfits2[i].SetActive(false);
		}
		for (int i = 0; i < SongLvlSel.instance.senseiOutfits.Length; i++) 	{
			SongLvlSel.instance.senseiOutfits[i].SetActive(false);
			SongLvlSel.instance.senseiOutfits2[i].SetActive(false);
			}
		for (int i = 0; i < SongLvlSel.instance.sakuraOutfits.Length; i++) 	{
			SongLvlSel.instance.sakuraOutfits[i].SetActive(false);
			SongLvlSel.instance.sakuraOutfits2[i].SetActive(false);
			}

		// Resetting PlayerPrefs
		PlayerPrefs.SetString("_Song", String.Empty);
		// Saved choices become empty strings, so the song loader matches no song and difficulty
		// until new ones are saved.
		PlayerPrefs.SetString("_Level", String.Empty); 
		PlayerPrefs.SetString("_Difficulty", String.Empty);
		// Coins go back to zero with the purchase keys below.
		PlayerPrefs.SetInt("_Coins", 0);
		SongLvlSel.instance.UpdateCoins();
		PlayerPrefs.SetString("_Character", String.Empty);
		PlayerPrefs.SetString("_CharOutfit", String.Empty);
		// Purchase flags are stored as the text "false", not removed, so reads get a string rather
		// than a default.
		PlayerPrefs.SetString("AkaneBuy", "false");
		PlayerPrefs.SetString("AkaneBikini", "false");
		PlayerPrefs.SetString("AkaneStudent2", "false");
		PlayerPrefs.SetString("BarBuy", "false");
		PlayerPrefs.SetString("BeachBuy", "false");
		PlayerPrefs.SetString("ClassBuy", "false");
		PlayerPrefs.SetString("DowntownBuy", "false");
		PlayerPrefs.SetString("EriBikini", "false");
		PlayerPrefs.SetString("EriPajama", "false");
		PlayerPrefs.SetString("EriStudent", "false");
		PlayerPrefs.SetString("NightClubBuy", "false");
		PlayerPrefs.SetString("SakuraBuy", "false");
		PlayerPrefs.SetString("SakuraChest", "false"); 
		PlayerPrefs.SetString("SakuraFull", "false");
		PlayerPrefs.SetString("SenseiBikini", "false");
		PlayerPrefs.SetString("SenseiBuy", "false");
		PlayerPrefs.SetString("StreetsBuy", "false");

		// Check if Lvl Screen is open
		if ( SongLvlSel.instance.lvlGO.active)	{

			// Call Lvl Exit
			SongLvlSel.instance.LevelMenuExit();
		}

		// Check if Song Screen is open
		if ( SongLvlSel.instance.songGO.active)	{

			// Call Song Exit
			SongLvlSel.instance.SongMenuExit();
		}

		// Check if Difficulty Screen is open
		if ( SongLvlSel.instance.diffGO.active)	{

			// Call Diff Exit
			SongLvlSel.instance.DiffMenuExit();
		}

		// Checking Eri Outfit Select
		if ( SongLvlSel.instance.eriOutfitSelect.active)	{

			// Calling Exit
			SongLvlSel.instance.eriOutfitSelect.GetComponent<Animator>().Play("Exit");
		}

		// Checking Akane Outfit Select
		if ( SongLvlSel.instance.akaneOutfitSelect.active)	{

			// Calling Exit
			SongLvlSel.instance.akaneOutfitSelect.GetComponent<Animator>().Play("Exit");
		}

		// Checking Sensei Outfit Select
		if ( SongLvlSel.instance.senseiOutfitSelect.active)	{

			// Calling Exit
			SongLvlSel.instance.senseiOutfitSelect.GetComponent<Animator>().Play("Exit");
		}

		// Checking Sakura Outfit Select
			if ( SongLvlSel.instance.sakuraOutfitSelect.active)	{

				// Calling Exit
				SongLvlSel.instance.sakuraOutfitSelect.GetComponent<Animator>().Play("Exit");
			}

		// Turning Outfit UI Off
		SongLvlSel.instance.CharacterOutfitUIOFFBuff();

		// Checking Character Selection 
		if (SongLvlSel.instance.charSelMenuGO.active){

			// Hide Character Selection Screen UI
			SongLvlSel.instance.CharSelMenuHide();

		}

		// Call  Camera Reset 
		SongLvlSel.instance.CameraReset();

		// Check Costumes
		CoinSystem.instance.CheckAllPurchases();
	}
}
