// The menu scene's objects (names as `show`, `call` and `tree` take them):
//   Main Camera (Camera, Animator with CharSelect/LvlSel/Reset); Menu (SongLvlSel, CoinSystem,
//   PauseMMController, QualityControl); ButtonSounds (AudioSource; clips Click and Purchase).
//   UI2D: Coins (Text), MainButtons/PlayButton, CharactersButton, OptionsButton (Animators),
//     Settings (Animator), LevelMenu (Animator; NightClub, Bar, Beach, Class, Streets, Downtown
//     each Buy/Bought with Animator and BoxCollider, and a Price label; LevelBack), SongMenu,
//     DifficultyMenu (Animators), LevelLocked (PopupOpener of LevelLockedPopup), LevelPurchaseEffect.
//   UI3D (hidden): GameName.
//   Characters: Eri1..4, Akane1..3, Sensei1..3, Sakura1..5 (BoxCollider; Eri1 shown), Warp;
//   Characters2: the same names, Warp2 ("Characters2/Akane1").
//   CharacterSelect (Animator, hidden): PrevCharacter, NextCharacter, CharacterBack, EriSelect,
//     AkaneBuy/AkaneBought, SenseiBuy/SenseiBought, SakuraBuy/SakuraBought (UIButton, Animator),
//     AkanePrice, AkaneSack, AkaneEffect and so on, Locked (PopupOpener of LockedPopup).
//   EriOutfits, AkaneOutfits, SenseiOutfits, SakuraOutfits (hidden pickers with Animator): the free
//     outfit button (EriSweater, AkaneStudent, SenseiBasic, SakuraSkirt), the bought ones as
//     Buy/Bought pairs (EriStudent, EriBikini, EriPajama, AkaneStudent2, AkaneBikini, SenseiBikini,
//     SakuraChest, SakuraFull), their Price labels and Effects, and an Arrow.
// Not read by the code and left empty: SongLvlSel.characters/characters2 and the accessory arrays,
// CoinSystem.blank/blank2/blank3.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>The pre-game menu: character, outfit, level, song and difficulty choice, and the coin shop.</summary>
	static void Menu()
	{
		var camera = Make("Main Camera", null, typeof(Camera), typeof(Animator));
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 1, -10);
		var menu = Make("Menu", null, typeof(SongLvlSel), typeof(CoinSystem), typeof(PauseMMController), typeof(QualityControl));
		var sel = menu.GetComponent<SongLvlSel>();
		var shop = menu.GetComponent<CoinSystem>();
		var sounds = Make("ButtonSounds", null, typeof(AudioSource)).GetComponent<AudioSource>();
		sounds.playOnAwake = false;
		sounds.clip = Silence("Click", 0.2f);
		shop.purchaseSound = Silence("Purchase", 1);
		sel.buttonSounds = sounds;
		sel.mainCam = camera.GetComponent<Animator>();

		GameObject Hidden(string name, GameObject parent, params System.Type[] types)
		{
			var go = Make(name, parent, types);
			go.SetActive(false);
			return go;
		}
		// A Buy object (shown) and a Bought object (hidden), as CoinSystem pairs them.
		GameObject[] Pair(string name, GameObject parent, params System.Type[] types) =>
			new[] { Make(name + "Buy", parent, types), Hidden(name + "Bought", parent, types) };
		UILabel Price(string name, GameObject parent) => Make(name + "Price", parent, typeof(UILabel)).GetComponent<UILabel>();
		GameObject[] Models(GameObject parent, string name, int count)
		{
			var models = new GameObject[count];
			for (int i = 0; i < count; i++) models[i] = Hidden(name + (i + 1), parent, typeof(BoxCollider));
			return models;
		}
		GameObject Opener(string name, GameObject parent, GameObject popup)
		{
			var go = Make(name, parent, typeof(PopupOpener));
			go.GetComponent<PopupOpener>().popup = popup;
			return go;
		}

		// The 2D UI: coins, main buttons, settings, the level, song and difficulty menus.
		var ui2D = Make("UI2D");
		sel.coinsText = Make("Coins", ui2D, typeof(Text)).GetComponent<Text>();
		sel.coinsText.text = "0";
		var mainButtons = Make("MainButtons", ui2D);
		sel.centerGroup = new[] { "PlayButton", "CharactersButton", "OptionsButton" }
			.Select(n => Make(n, mainButtons, typeof(Animator)).GetComponent<Animator>()).ToArray();
		sel.settings = Make("Settings", ui2D, typeof(Animator));
		sel.settingsAnim = sel.settings.GetComponent<Animator>();
		sel.lvlGO = Hidden("LevelMenu", ui2D, typeof(Animator));
		sel.lvlSelect = sel.lvlGO.GetComponent<Animator>();
		sel.songGO = Hidden("SongMenu", ui2D, typeof(Animator));
		sel.songSelect = sel.songGO.GetComponent<Animator>();
		sel.diffGO = Hidden("DifficultyMenu", ui2D, typeof(Animator));
		sel.diffSelect = sel.diffGO.GetComponent<Animator>();
		var lvl = sel.lvlGO;
		shop.nightClubUI = Pair("NightClub", lvl, typeof(Animator), typeof(BoxCollider));
		shop.barUI = Pair("Bar", lvl, typeof(Animator), typeof(BoxCollider));
		shop.beachUI = Pair("Beach", lvl, typeof(Animator), typeof(BoxCollider));
		shop.classRoomUI = Pair("Class", lvl, typeof(Animator), typeof(BoxCollider));
		shop.streetsUI = Pair("Streets", lvl, typeof(Animator), typeof(BoxCollider));
		shop.downTownUI = Pair("Downtown", lvl, typeof(Animator), typeof(BoxCollider));
		shop.lvlCostTxt = new[] { "NightClub", "Bar", "Beach", "Class", "Streets", "Downtown" }.Select(n => Price(n, lvl)).ToArray();
		shop.levelBackArrow = Make("LevelBack", lvl, typeof(BoxCollider));
		shop.lockPopupLevel = Opener("LevelLocked", ui2D, Hidden("LevelLockedPopup", ui2D));
		shop.levelPurchasePop = Hidden("LevelPurchaseEffect", ui2D);

		// The 3D UI, shown instead of the 2D one by Show3DUI.
		sel.ui2D = ui2D;
		sel.ui3D = Hidden("UI3D", null);
		sel.gameName1 = Make("GameName", sel.ui3D);

		// Two sets of character models, each outfit a model; Eri's first outfit shows.
		sel.charactersGO = Make("Characters");
		sel.eriOutfits = Models(sel.charactersGO, "Eri", 4);
		sel.akaneOutfits = Models(sel.charactersGO, "Akane", 3);
		sel.senseiOutfits = Models(sel.charactersGO, "Sensei", 3);
		sel.sakuraOutfits = Models(sel.charactersGO, "Sakura", 5);
		sel.eriOutfits[0].SetActive(true);
		sel.charWarp = Hidden("Warp", sel.charactersGO);
		sel.charactersGO2 = Make("Characters2");
		sel.eriOutfits2 = Models(sel.charactersGO2, "Eri", 4);
		sel.akaneOutfits2 = Models(sel.charactersGO2, "Akane", 3);
		sel.senseiOutfits2 = Models(sel.charactersGO2, "Sensei", 3);
		sel.sakuraOutfits2 = Models(sel.charactersGO2, "Sakura", 5);
		sel.charWarp2 = Hidden("Warp2", sel.charactersGO2);
		sel.eriOutfit = new bool[4];
		sel.akaneOutfit = new bool[3];
		sel.senseiOutfit = new bool[3];
		sel.sakuraOutfit = new bool[5];

		// Character select: browsing buttons, and the three characters for sale.
		var charSel = sel.charSelMenuGO = Hidden("CharacterSelect", null, typeof(Animator));
		sel.charSelect = charSel.GetComponent<Animator>();
		shop.charSelectBut = new[] { Make("PrevCharacter", charSel, typeof(UIButton)), Make("NextCharacter", charSel, typeof(UIButton)) };
		shop.charSelArrow = Make("CharacterBack", charSel, typeof(UIButton));
		shop.eriCharPurUI = new[] { Make("EriSelect", charSel, typeof(UIButton)) };
		shop.akaneCharPurUI = Pair("Akane", charSel, typeof(UIButton), typeof(Animator));
		shop.senseiCharPurUI = Pair("Sensei", charSel, typeof(UIButton), typeof(Animator));
		shop.sakuraCharPurUI = Pair("Sakura", charSel, typeof(UIButton), typeof(Animator));
		shop.charCostTxt = new[] { Price("Akane", charSel), Price("Sensei", charSel), Price("Sakura", charSel) };
		shop.akanePurSack = Hidden("AkaneSack", charSel, typeof(Animator), typeof(UIButton));
		shop.senseiPurSack = Hidden("SenseiSack", charSel, typeof(Animator), typeof(UIButton));
		shop.sakuraPurSack = Hidden("SakuraSack", charSel, typeof(Animator), typeof(UIButton));
		shop.akaneCharPurchasePop = Hidden("AkaneEffect", charSel);
		shop.senseiCharPurchasePop = Hidden("SenseiEffect", charSel);
		shop.sakuraCharPurchasePop = Hidden("SakuraEffect", charSel);
		shop.lockPopup = Opener("Locked", charSel, Hidden("LockedPopup", null));

		// The outfit pickers: a free outfit, the bought ones as Buy/Bought pairs, an arrow.
		var eri = sel.eriOutfitSelect = Hidden("EriOutfits", null, typeof(Animator));
		shop.eriSweaterOutfitUI = Make("EriSweater", eri, typeof(UIButton));
		shop.eriStudentOutfitUI = Pair("EriStudent", eri, typeof(UIButton), typeof(Animator));
		shop.eriBikiniOutfitUI = Pair("EriBikini", eri, typeof(UIButton), typeof(Animator));
		shop.eriPajamaOutfitUI = Pair("EriPajama", eri, typeof(UIButton), typeof(Animator));
		shop.eriOutfitCostTxt = new[] { Price("EriStudent", eri), Price("EriBikini", eri), Price("EriPajama", eri) };
		shop.eriPurchasePop = new[] { Hidden("EriStudentEffect", eri), Hidden("EriBikiniEffect", eri), Hidden("EriPajamaEffect", eri) };
		shop.eriLvlArrow = Make("EriArrow", eri, typeof(UIButton));
		var akane = sel.akaneOutfitSelect = Hidden("AkaneOutfits", null, typeof(Animator));
		shop.akaneStudentOutfitUI = Make("AkaneStudent", akane, typeof(UIButton));
		shop.akaneStudent2OutfitUI = Pair("AkaneStudent2", akane, typeof(UIButton), typeof(Animator));
		shop.akaneBikiniOutfitUI = Pair("AkaneBikini", akane, typeof(UIButton), typeof(Animator));
		shop.akaneOutfitCostTxt = new[] { Price("AkaneStudent2", akane), Price("AkaneBikini", akane) };
		shop.akanePurchasePop = new[] { Hidden("AkaneStudent2Effect", akane), Hidden("AkaneBikiniEffect", akane) };
		shop.akaneLvlArrow = Make("AkaneArrow", akane, typeof(UIButton));
		var sensei = sel.senseiOutfitSelect = Hidden("SenseiOutfits", null, typeof(Animator));
		shop.senseiBasicOutfitUI = Make("SenseiBasic", sensei, typeof(UIButton));
		shop.senseiBikiniOutfitUI = Pair("SenseiBikini", sensei, typeof(UIButton), typeof(Animator));
		shop.senseiOutfitCostTxt = new[] { Price("SenseiBikini", sensei) };
		shop.senseiPurchasePop = new[] { Hidden("SenseiBikiniEffect", sensei) };
		shop.senseiLvlArrow = Make("SenseiArrow", sensei, typeof(UIButton));
		var sakura = sel.sakuraOutfitSelect = Hidden("SakuraOutfits", null, typeof(Animator));
		shop.sakuraSkirtOutfitUI = Make("SakuraSkirt", sakura, typeof(UIButton));
		shop.sakuraChestOutfitUI = Pair("SakuraChest", sakura, typeof(UIButton), typeof(Animator));
		shop.sakuraFullOutfitUI = Pair("SakuraFull", sakura, typeof(UIButton), typeof(Animator));
		shop.sakuraOutfitCostTxt = new[] { Price("SakuraChest", sakura), Price("SakuraFull", sakura) };
		shop.sakuraPurchasePop = new[] { Hidden("SakuraChestEffect", sakura), Hidden("SakuraFullEffect", sakura) };
		shop.sakuraLvlArrow = Make("SakuraArrow", sakura, typeof(UIButton));

		// Prices in coins; a first start has 50.
		shop.charPrices = new[] { 100, 150, 200 };
		shop.eriOutfitPrices = new[] { 20, 30, 40 };
		shop.akaneOutfitPrices = new[] { 30, 40 };
		shop.senseiOutfitPrices = new[] { 50 };
		shop.sakuraOutfitPrices = new[] { 40, 60 };
		shop.levelPrices = new[] { 30, 80, 100, 120, 150, 200 };
	}
}
