/*
 * Drives the menu scene through Scene.Play scripts (frames, wait, call, set, show, prefs) and
 * checks the text it prints. Scene.Prefs is seeded beforehand from tab-separated type, key and
 * value lines, built by Saved and Coins and joined with newlines when several are needed. Shown
 * cuts the output into one block per show of an object, so a test can compare successive states of
 * the same object by index. The first group of tests follows what a player does; the second pins
 * down the timing, coin and flag rules those flows rest on.
 */
using System.Collections.Generic;
using Xunit;

/// <summary>Part 002's menu and coin shop, through the example's menu scene.</summary>
public class MenuTests
{
	/// <summary>Each `show` of the object, in order: its line and its component lines.</summary>
	static List<string> Shown(string output, string name)
	{
		// Blocks come back in output order, so index 0 is the first show of that object in the
		// script; with no match the list is empty and indexing it fails the test.
		var blocks = new List<string>();
		var lines = output.Split('\n');
		for (int i = 0; i < lines.Length; i++)
		{
			// The match ignores the path given to show: "show Characters/Sakura4" and "show
			// Characters2/Sakura4" both print a line starting "Sakura4 active=", so both land in
			// the same list. Untrimmed lines are compared, so an indented tree line never starts a
			// block.
			if (!lines[i].StartsWith(name + " active=")) continue;
			var block = lines[i].Trim();
			while (i + 1 < lines.Length && lines[i + 1].StartsWith("  ")) block += "\n" + lines[++i].Trim();
			blocks.Add(block);
		}
		return blocks;
	}

	/// <summary>
	/// Same layout as the lines Scene.Prefs is given: type, key and value separated by tabs.
	/// </summary>
	static string Saved(string key, string value) => "string\t" + key + "\t" + value;
	static string Coins(int n) => "int\t_Coins\t" + n;

	// ---- what a player does in the menu ----

	[Fact]
	public void FirstStartShowsFiftyCoinsAndFallsBackFromAnUnboughtAkaneToEri()
	{
		// Akane is saved as the character but AkaneBuy is not, so the menu must fall back to Eri;
		// no _Coins is saved, yet 50 is expected.
		Scene.Prefs = string.Join("\n", Saved("_Character", "Akane"), Saved("_CharOutfit", "akaneOutfit[0]"),
			Saved("_Level", "Bar"), Saved("_Song", "Game"), Saved("_Difficulty", "Hard"));
		var output = Scene.Play("menu", "frames 1", "show Coins", "show Menu", "prefs");
		Assert.Contains("text=\"50\"", Shown(output, "Coins")[0]);
		Assert.Contains("eri=True akane=False", output);
		Assert.Contains("eriOutfit=[True, False, False, False] akaneOutfit=[False, False, False]", output);
		// Carriage returns are stripped and a newline appended so "_Level = " only matches an
		// emptied value, not the start of "_Level = Bar".
		foreach (var pref in new[] { "_Coins = 50", "_Character = Eri", "_CharOutfit = eriOutfit[0]", "_Level = ", "_Song = ", "_Difficulty = " })
			Assert.Contains(pref + "\n", output.Replace("\r", ""));
	}

	[Fact]
	public void ChoosingAkaneSavesHerAndHerFirstOutfitAndShowsIt()
	{
		// An Eri outfit is saved first, so the check on _CharOutfit shows that choosing Akane
		// overwrites it with her first outfit.
		Scene.Prefs = Saved("_CharOutfit", "eriOutfit[2]");
		var output = Scene.Play("menu", "frames 1", "call Menu SongLvlSel.CharAkaneSetBuff", "wait 1", "prefs",
			"show Characters/Akane1", "show Characters/Eri1", "show AkaneBuy");
		Assert.Contains("_Character = Akane", output);
		Assert.Contains("_CharOutfit = akaneOutfit[0]", output);
		Assert.Contains("active=True", Shown(output, "Akane1")[0]);
		Assert.Contains("active=False", Shown(output, "Eri1")[0]);
		Assert.Contains("UIButton: enabled=False", Shown(output, "AkaneBuy")[0]);
	}

	[Fact]
	public void LevelSongAndDifficultyAreSavedAndLaunchLoadsTheGameAfterTwoSeconds()
	{
		// After 1.9 s the menu is still active and the load line has not yet appeared; the further
		// 0.2 s crosses the two-second mark.
		var output = Scene.Play("menu", "frames 1", "call Menu SongLvlSel.NightClubOn", "call Menu SongLvlSel.GameSongOn",
			"call Menu SongLvlSel.HardOn", "prefs", "call Menu SongLvlSel.LaunchGameBuff", "wait 1.9", "show Menu", "wait 0.2");
		Assert.Contains("_Level = NightClub", output);
		Assert.Contains("_Song = Game", output);
		Assert.Contains("_Difficulty = Hard", output);
		Assert.True(output.IndexOf("Menu active=True") < output.IndexOf("[scene] Loading = game (3)"));
	}

	[Fact]
	public void LevelMenuEntersAfterASecondAndHidesASecondAfterItsExit()
	{
		// Timeline: 0.9 s after entering the menu is hidden, at 1.1 s it is active in Enter; 0.9 s
		// after exit it is still active in Exit, at 1.1 s hidden.
		var output = Scene.Play("menu", "call Menu SongLvlSel.LvlMenuBuffEnter", "wait 0.9", "show LevelMenu", "wait 0.2",
			"show LevelMenu", "call Menu SongLvlSel.LevelMenuExit", "wait 0.9", "show LevelMenu", "wait 0.2", "show LevelMenu",
			"call Menu SongLvlSel.UIClick Click");
		var shown = Shown(output, "LevelMenu");
		Assert.Contains("active=False", shown[0]);
		Assert.Contains("active=True", shown[1]);
		Assert.Contains("state=Enter", shown[1]);
		Assert.Contains("active=True", shown[2]);
		Assert.Contains("state=Exit", shown[2]);
		Assert.Contains("active=False", shown[3]);
		Assert.Contains("[audio] ButtonSounds: plays Click", output);
	}

	[Fact]
	public void TooFewCoinsForTheBarLockTheLevelsAndEnoughBuyTheNightClub()
	{
		// From the default 50 coins the bar buy fails, leaving the balance at 50, while the night
		// club buy drops it to 20, a cost of 30.
		var output = Scene.Play("menu", "frames 1", "call Menu CoinSystem.BuyBar", "show Coins", "show LevelLockedPopup",
			"show LevelMenu/BarBuy", "show LevelMenu/LevelBack", "prefs",
			"call Menu CoinSystem.BuyNightclub", "show Coins", "wait 0.9", "show LevelMenu/NightClubBuy",
			"wait 0.2", "show LevelMenu/NightClubBuy", "show LevelMenu/NightClubBought", "prefs");
		var coins = Shown(output, "Coins");
		Assert.Contains("text=\"50\"", coins[0]);
		Assert.Contains("active=True", Shown(output, "LevelLockedPopup")[0]);
		Assert.Contains("BoxCollider: enabled=False", Shown(output, "BarBuy")[0]);
		Assert.Contains("BoxCollider: enabled=False", Shown(output, "LevelBack")[0]);
		Assert.DoesNotContain("BarBuy = true", output);
		// The first Purchase sound must come after the BarBuy show, so the failed bar buy plays
		// none.
		Assert.True(output.IndexOf("[audio] ButtonSounds: plays Purchase") > output.IndexOf("BarBuy active"));
		Assert.Contains("text=\"20\"", coins[1]);
		Assert.Contains("_Coins = 20", output);
		Assert.Contains("NightClubBuy = true", output);
		var buy = Shown(output, "NightClubBuy");
		Assert.Contains("active=True", buy[0]);
		Assert.Contains("state=Exit", buy[0]);
		Assert.Contains("active=False", buy[1]);
		Assert.Contains("active=True", Shown(output, "NightClubBought")[0]);
	}

	[Fact]
	public void ResetGameClearsChoicesPurchasesCoinsAndMenusAndQuitQuits()
	{
		Scene.Prefs = string.Join("\n", Coins(100), Saved("_Character", "Eri"));
		// The game is dirtied first (100 coins spent, a level chosen, menus opened) so ResetGame
		// has choices, purchases and coins to clear.
		var output = Scene.Play("menu", "frames 1", "call Menu CoinSystem.BuyNightclub", "call Menu SongLvlSel.NightClubOn",
			"call Menu SongLvlSel.LvlMenuEnter", "call Menu SongLvlSel.CharacterOutfitUIDetermine", "wait 1.2",
			"call Menu PauseMMController.ResetGame", "show Coins", "show Menu", "prefs", "wait 1.1",
			"show LevelMenu", "show LevelMenu/NightClubBuy", "show EriOutfits", "show \"Main Camera\"", "call Menu PauseMMController.QuitGame");
		Assert.Contains("text=\"0\"", Shown(output, "Coins")[0]);
		Assert.Contains("nightClub=False", output);
		foreach (var pref in new[] { "_Coins = 0", "NightClubBuy = false", "AkaneBuy = false", "StreetsBuy = false", "_Level = ", "_Character = " })
			Assert.Contains(pref + "\n", output.Replace("\r", ""));
		Assert.Contains("active=False", Shown(output, "LevelMenu")[0]);
		Assert.Contains("active=True", Shown(output, "NightClubBuy")[0]);
		Assert.Contains("active=False", Shown(output, "EriOutfits")[0]);
		Assert.Contains("Reset=True", output);
		Assert.EndsWith("[quit]", output.Trim());
	}

	[Fact]
	public void QualityIsSetToLevelTwoOnceUnlessAlreadySet()
	{
		// Three frames yet a single quality line: the level is set once, not every frame, and a
		// preset qualitySet skips it entirely.
		var output = Scene.Play("menu", "frames 3");
		Assert.Single(output.Split('\n'), l => l.Trim() == "[quality] level 2");
		Assert.DoesNotContain("[quality]", Scene.Play("menu", "set Menu QualityControl.qualitySet true", "frames 3"));
	}

	// ---- the rules those rest on ----

	[Fact]
	public void ABoughtCharacterIsRestoredWithHerSavedOutfit()
	{
		// Unlike the first test, AkaneBuy is saved, so her character and second outfit are kept
		// instead of falling back to Eri.
		Scene.Prefs = string.Join("\n", Saved("AkaneBuy", "true"), Saved("_Character", "Akane"), Saved("_CharOutfit", "akaneOutfit[1]"));
		var output = Scene.Play("menu", "frames 1", "show Menu", "prefs", "show AkaneBought");
		Assert.Contains("eri=False akane=True", output);
		Assert.Contains("akaneOutfit=[False, True, False]", output);
		Assert.Contains("_Character = Akane", output);
		Assert.Contains("active=True", Shown(output, "AkaneBought")[0]);
	}

	[Fact]
	public void AnOutfitButtonSavesItsOutfitAndDetermineShowsItOnTheFirstOrSecondSet()
	{
		// CharacterDetermine shows Sakura4 in the Characters set; CharacterDetermine2 hides that
		// one and shows the Characters2 copy, which is why the same Shown list holds three
		// alternating states.
		var output = Scene.Play("menu", "frames 1", "call Menu SongLvlSel.CharSakuraOutfit4SetBuff", "wait 1.05", "prefs",
			"call Menu SongLvlSel.CharacterDetermine", "show Characters/Sakura4", "show Characters/Eri1",
			"call Menu SongLvlSel.CharacterDetermine2", "show Characters/Sakura4", "show Characters2/Sakura4");
		Assert.Contains("_CharOutfit = sakuraOutfit[3]", output);
		var first = Shown(output, "Sakura4");
		Assert.Contains("active=True", first[0]);
		Assert.Contains("active=False", Shown(output, "Eri1")[0]);
		Assert.Contains("active=False", first[1]);
		Assert.Contains("active=True", first[2]);
	}

	[Fact]
	public void OneLevelAndOneDifficultyFlagAtATime()
	{
		// Each later call clears the flag set by the earlier one, leaving only Bar and Easy; the
		// reset calls then clear all.
		var output = Scene.Play("menu", "frames 1", "call Menu SongLvlSel.NightClubOn", "call Menu SongLvlSel.BarOn",
			"call Menu SongLvlSel.HardOn", "call Menu SongLvlSel.EasyOn", "show Menu", "prefs",
			"call Menu SongLvlSel.ResetLevel", "call Menu SongLvlSel.ResetDifficulty", "show Menu", "prefs");
		var menu = Shown(output, "Menu");
		Assert.Contains("nightClub=False bar=True", menu[0]);
		Assert.Contains("easy=True medium=False hard=False", menu[0]);
		Assert.Contains("_Level = Bar", output);
		Assert.Contains("_Difficulty = Easy", output);
		Assert.Contains("nightClub=False bar=False", menu[1]);
		Assert.Contains("easy=False medium=False hard=False insane=False", menu[1]);
	}

	[Fact]
	public void SpendingDownToExactlyZeroThenTheNextBuyLocksCharacterSelection()
	{
		// The default 50 coins buy the bikini down to exactly 0; the next buy fails, locking the
		// character buttons and colliders until the two Enable calls restore them.
		var output = Scene.Play("menu", "frames 1", "call Menu CoinSystem.BuySenseiBikini", "show Coins", "prefs",
			"call Menu CoinSystem.BuyEriStudent", "show LockedPopup", "show PrevCharacter", "show Characters/Eri1",
			"call Menu CoinSystem.EnableCharSelect", "call Menu CoinSystem.EnableEriOutfitsSelect", "show PrevCharacter", "show Characters/Eri1");
		Assert.Contains("text=\"0\"", Shown(output, "Coins")[0]);
		Assert.Contains("SenseiBikini = true", output);
		Assert.DoesNotContain("EriStudent = true", output);
		Assert.Contains("active=True", Shown(output, "LockedPopup")[0]);
		Assert.Contains("UIButton: enabled=False", Shown(output, "PrevCharacter")[0]);
		Assert.Contains("BoxCollider: enabled=False", Shown(output, "Eri1")[0]);
		Assert.Contains("UIButton: enabled=True", Shown(output, "PrevCharacter")[1]);
		Assert.Contains("BoxCollider: enabled=True", Shown(output, "Eri1")[1]);
	}

	[Fact]
	public void AnOutfitPickerOpensOnlyForABoughtCharacter()
	{
		Scene.Prefs = Coins(100);
		// Akane is chosen while unbought, so the outfit call leaves the picker closed; buying her
		// takes all 100 coins, and 1.6 s later the picker is open in Enter.
		var output = Scene.Play("menu", "frames 1", "call Menu SongLvlSel.CharAkaneSetBuff", "wait 0.5",
			"call Menu SongLvlSel.CharacterOutfitCallBuff", "wait 0.6", "show AkaneOutfits",
			"call Menu CoinSystem.BuyAkaneChar", "prefs", "wait 1.6", "show AkaneOutfits", "show AkaneBought");
		var picker = Shown(output, "AkaneOutfits");
		Assert.Contains("active=False", picker[0]);
		Assert.Contains("AkaneBuy = true", output);
		Assert.Contains("_Coins = 0", output);
		Assert.Contains("active=True", picker[1]);
		Assert.Contains("state=Enter", picker[1]);
		Assert.Contains("active=True", Shown(output, "AkaneBought")[0]);
	}

	[Fact]
	public void UnlockEverythingShowsAllBoughtAndCoinTestEmptiesTheBalance()
	{
		// UnlockEverything shows every item as bought without spending: the balance stays 50 until
		// CoinTest empties it.
		var output = Scene.Play("menu", "frames 1", "call Menu CoinSystem.UnlockEverything", "show SakuraFullBought",
			"show LevelMenu/DowntownBought", "show Coins", "call Menu CoinSystem.CoinTest", "show Coins", "prefs");
		Assert.Contains("active=True", Shown(output, "SakuraFullBought")[0]);
		Assert.Contains("active=True", Shown(output, "DowntownBought")[0]);
		var coins = Shown(output, "Coins");
		Assert.Contains("text=\"50\"", coins[0]);
		Assert.Contains("text=\"0\"", coins[1]);
		Assert.Contains("_Coins = 0", output);
	}

	[Fact]
	public void CameraResetHoldsResetForASecondAndReopensClosedMainButtons()
	{
		// CameraReset leaves the camera untouched at 0.7 s, holds Reset alone at 0.9 s and clears
		// it by 1.9 s; the main play button re-enters while Settings stays hidden.
		var output = Scene.Play("menu", "call Menu SongLvlSel.CamCharSelOn", "call Menu SongLvlSel.CloseMainCenter",
			"call Menu SongLvlSel.CameraReset", "wait 0.7", "show \"Main Camera\"", "wait 0.2", "show \"Main Camera\"",
			"wait 1", "show \"Main Camera\"", "show MainButtons/PlayButton", "show Settings");
		var cam = Shown(output, "Main Camera");
		Assert.Contains("CharSelect=True", cam[0]);
		Assert.DoesNotContain("Reset", cam[0]);
		Assert.Contains("CharSelect=False LvlSel=False Reset=True", cam[1]);
		Assert.Contains("Reset=False", cam[2]);
		Assert.Contains("state=Enter", Shown(output, "PlayButton")[0]);
		Assert.Contains("active=False", Shown(output, "Settings")[0]);
	}

	[Fact]
	public void UiRootsSwapWithASecondWhenNeitherShows()
	{
		// Neither root shows 1.05 s after Show3DUI, UI3D appears by 2.05 s; Show2DUI then brings
		// UI2D back and hides UI3D within 2.05 s.
		var output = Scene.Play("menu", "call Menu SongLvlSel.Show3DUI", "wait 1.05", "show UI2D", "show UI3D",
			"wait 1", "show UI3D", "call Menu SongLvlSel.Show2DUI", "wait 2.05", "show UI2D", "show UI3D");
		var ui2D = Shown(output, "UI2D");
		var ui3D = Shown(output, "UI3D");
		Assert.Contains("active=False", ui2D[0]);
		Assert.Contains("active=False", ui3D[0]);
		Assert.Contains("active=True", ui3D[1]);
		Assert.Contains("active=True", ui2D[1]);
		Assert.Contains("active=False", ui3D[2]);
	}

	[Fact]
	public void CharacterSelectMenuShowsAfterTwoSecondsAndHidesASecondAfterItsExit()
	{
		// Still hidden at 1.9 s and active in Enter at 2.1 s; 1.05 s after hiding it is inactive
		// with its animator left in Exit.
		var output = Scene.Play("menu", "call Menu SongLvlSel.CharSelMenuShow", "wait 1.9", "show CharacterSelect",
			"wait 0.2", "show CharacterSelect", "call Menu SongLvlSel.CharSelMenuHide", "wait 1.05", "show CharacterSelect");
		var menu = Shown(output, "CharacterSelect");
		Assert.Contains("active=False", menu[0]);
		Assert.Contains("active=True", menu[1]);
		Assert.Contains("state=Enter", menu[1]);
		Assert.Contains("active=False", menu[2]);
		Assert.Contains("state=Exit", menu[2]);
	}
}
