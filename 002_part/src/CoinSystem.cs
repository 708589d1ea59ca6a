/*
 * Runs the shop for characters, outfits and levels, keeping the coin balance under "_Coins" and
 * each ownership flag as a "true"/"false" string in PlayerPrefs. Each item has a paired UI array
 * whose index 0 is the "buy" object and index 1 the "bought" object; Start, CheckAllPurchases and
 * CheckCharPurchase switch these pairs to match the saved flags. A Buy method compares the balance
 * with the item's price. On success it saves the flag, deducts the price, refreshes the coin
 * display through SongLvlSel.instance and starts a coroutine, by name, that animates the swap and
 * shows a purchase effect. On failure it opens a lock popup and turns off nearby buttons and
 * colliders, which stay off until the matching Enable methods are called.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// A scene component that other scripts reach through the static instance; every array below is
/// indexed with fixed numbers, so its Inspector length must cover those indices or the first access
/// throws.
/// </summary>
public class CoinSystem : MonoBehaviour 
	{
	/// <summary>
	/// Assigned in Awake, so it is usable from other scripts' Start onward; if two of these exist,
	/// the one whose Awake runs last wins.
	/// </summary>
	public static CoinSystem instance;
	/// <summary>
	/// Put on SongLvlSel's shared buttonSounds source before each successful purchase and left
	/// there afterwards, so that source keeps this clip until something else replaces it.
	/// </summary>
	public AudioClip purchaseSound; 	
	// ----Character Purchase---- 
	[Header("--------------UI Lists--------------")]
	public GameObject blank;
	[Header("----------Character----------")]
	public GameObject[] charSelectBut; // Enable/Disable Selection Buttons Correlation
	/// <summary>
	/// Needs a UIButton; toggled together with charSelectBut.
	/// </summary>
	public GameObject charSelArrow; // Buy Arrow Enable/Disable
	/// <summary>
	/// Must carry a PopupOpener; every failed character or outfit purchase opens it.
	/// </summary>
	public GameObject lockPopup; // Link to PopupOpener
	[Header("----------Character Purchase----------")]
	public GameObject[] eriCharPurUI; // Bought or not UI. 0-Buy 1-Bought
	/// <summary>
	/// Two-element pairs as on eriCharPurUI: index 0 needs a UIButton and an Animator with an
	/// "Exit" state, and index 1 needs an Animator with an "Enter" state, because the purchase
	/// coroutines play both.
	/// </summary>
	public GameObject[] akaneCharPurUI;
	public GameObject[] senseiCharPurUI;
	public GameObject[] sakuraCharPurUI;
	[Header("Purchase Sacks")]
	public GameObject akanePurSack;
	public GameObject senseiPurSack;
	public GameObject sakuraPurSack;
	[Header("Purchase Effect")]
	public GameObject akaneCharPurchasePop; 
	public GameObject senseiCharPurchasePop; 
	public GameObject sakuraCharPurchasePop; 
	[Header("Outfits UI Objects")]
	// ----Outfits----
	// --Eri--
	[Header("--------------Eri Outfits UI--------------")]
	[Header("EriSweater")]
	public GameObject eriSweaterOutfitUI;
	[Header("EriStudent")]
	public GameObject[] eriStudentOutfitUI;
	[Header("EriBikini")]
	public GameObject[] eriBikiniOutfitUI;
	[Header("EriPajama")]
	public GameObject[] eriPajamaOutfitUI;
	[Header("Eri Lvl Arrow")]
	public GameObject eriLvlArrow;
	[Header("Purchase Effect")]
	public GameObject[] eriPurchasePop; 
	// -- Akane--
	[Header("AkaneStudent")]
	[Header("--------------Akane Outfits UI--------------")]
	public GameObject akaneStudentOutfitUI;
	[Header("AkaneStudent2")]
	public GameObject[] akaneStudent2OutfitUI;
	[Header("AkaneBikini")]
	public GameObject[] akaneBikiniOutfitUI;
	[Header("Akane Lvl Arrow")]
	public GameObject akaneLvlArrow;
	[Header("Purchase Effect")]
	public GameObject[] akanePurchasePop;
	// --Sensei--
	[Header("SenseiBasic")]
	[Header("--------------Sensei Outfits UI--------------")]
	public GameObject senseiBasicOutfitUI;
	[Header("Sensei Bikini")]
	public GameObject[] senseiBikiniOutfitUI;
	[Header("Sensei Lvl Arrow")]
	public GameObject senseiLvlArrow;
	[Header("Purchase Effect")]
	public GameObject[] senseiPurchasePop; 
	// --Sakura--
	[Header("--------------Sakura Outfits UI--------------")]
	[Header("SakuraSkirt")]
	public GameObject sakuraSkirtOutfitUI;
	[Header("SakuraChest")]
	public GameObject[] sakuraChestOutfitUI;
	[Header("SakuraFull")]
	public GameObject[] sakuraFullOutfitUI;
	[Header("Sakura Lvl Arrow")]
	public GameObject sakuraLvlArrow;
	[Header("Purchase Effect")]
	public GameObject[] sakuraPurchasePop; 
	// ---Levels---
	[Header("Levels UI Objects")]
	[Header("--------------Levels--------------")]
	public GameObject[] classRoomUI;
	public GameObject[] beachUI;
	public GameObject[] barUI;
	public GameObject[] nightClubUI;
	public GameObject[] downTownUI;
	public GameObject[] streetsUI;
	/// <summary>
	/// Must carry a PopupOpener; every failed level purchase opens it instead of lockPopup.
	/// </summary>
	public GameObject lockPopupLevel; 
	/// <summary>
	/// Switched through its BoxCollider, not a UIButton, like the level entries.
	/// </summary>
	public GameObject levelBackArrow; 
	/// <summary>
	/// A single effect object shared by all six level purchase coroutines, so a second level bought
	/// within about 4 seconds is hidden when the first coroutine's wait ends.
	/// </summary>
	public GameObject levelPurchasePop; // Purchase effect elements
	// ----Pricing----
	[Header("------------------Pricing------------------")]
	[Header("-------Text-------")]
	public UILabel blank3;
	[Header("----Character Prices----")]
	public UILabel[] charCostTxt; //0-Akane 1-Sensei 2-Sakura
	[Header("----Outfit Prices----")]
	public UILabel[] eriOutfitCostTxt; //0-Eri STUDENT(Sweater is not purchaseable) 1-Bikini 2-Pajama
	public UILabel[] akaneOutfitCostTxt; //0-Akane STUDENT2 1-Bikini
	public UILabel[] senseiOutfitCostTxt; //0-Sensei Bikini
	public UILabel[] sakuraOutfitCostTxt; //0-Sakura Chest 1-Full
	[Header("----Level Pricing----")]
	public UILabel[] lvlCostTxt;
	[Header("-------Int-------")]
	public int blank2;
	[Header("----Character Prices----")]
	public int[] charPrices; //0-Akane 1-Sensei 2-Sakura
	[Header("----Outfit Prices----")]
	public int[] eriOutfitPrices; //0-Eri STUDENT(Sweater is not purchaseable) 1-Bikini 2-Pajama
	public int[] akaneOutfitPrices; //0-Akane STUDENT2 1-Bikini
	public int[] senseiOutfitPrices; //0-Sensei Bikini
	public int[] sakuraOutfitPrices; //0-Sakura Chest 1-Full
	[Header("----Level Pricing----")]
	public int[] levelPrices; //0-Nightclub 1-Bar 2-Beach 3-Class 4-Streets 5-Downtown

	/// <summary>
	/// Awake runs before any Start, so setting instance here lets other components' Start calls use
	/// it.
	/// </summary>
	private void Awake() 
		{
		instance = this;
		}	
	/// <summary>
	/// Seeds the balance, writes every price label, then switches each item's UI pair to its saved
	/// state.
	/// </summary>
	private void Start() // Set initial prices
		{
		// Seeds only when the key is missing, so a saved balance of 0 stays 0; a first run starts
		// with 50 coins.
		if(!PlayerPrefs.HasKey("_Coins")) //If there is no amount of coins, set it to 50
			{
			PlayerPrefs.SetInt("_Coins", 50);
			}
		// Needs SongLvlSel.instance to be assigned by the time this Start runs, or this line
		// throws and the labels and UI sync below are skipped.
		SongLvlSel.instance.UpdateCoins(); // Update Coins at the start
		// Fixed-index copies: with charPrices of 100, 200 and 300, the three character labels read
		// "100", "200" and "300".
		charCostTxt[0].text = charPrices[0].ToString();
		charCostTxt[1].text = charPrices[1].ToString();
		charCostTxt[2].text = charPrices[2].ToString();
		eriOutfitCostTxt[0].text = eriOutfitPrices[0].ToString();
		eriOutfitCostTxt[1].text = eriOutfitPrices[1].ToString();
		eriOutfitCostTxt[2].text = eriOutfitPrices[2].ToString();
		akaneOutfitCostTxt[0].text = akaneOutfitPrices[0].ToString();
		akaneOutfitCostTxt[1].text = akaneOutfitPrices[1].ToString();
		senseiOutfitCostTxt[0].text = senseiOutfitPrices[0].ToString();
		sakuraOutfitCostTxt[0].text = sakuraOutfitPrices[0].ToString();
		sakuraOutfitCostTxt[1].text = sakuraOutfitPrices[1].ToString();
		lvlCostTxt[0].text = levelPrices[0].ToString();
		lvlCostTxt[1].text = levelPrices[1].ToString();
		lvlCostTxt[2].text = levelPrices[2].ToString();
		lvlCostTxt[3].text = levelPrices[3].ToString();
		lvlCostTxt[4].text = levelPrices[4].ToString();
		lvlCostTxt[5].text = levelPrices[5].ToString();
		// Check Character Purchases
		//AkaneCharacter Purchase Check
		if(PlayerPrefs.GetString("AkaneBuy") == "true")
			{
			// Shows the bought object and hides the buy object; the else branch does the reverse.
			akaneCharPurUI[0].SetActive(false);
			akaneCharPurUI[1].SetActive(true);
			}
		else if(PlayerPrefs.GetString("AkaneBuy") == "false")
			{
			akaneCharPurUI[0].SetActive(true);
			akaneCharPurUI[1].SetActive(false);
			}
		// SenseiCharacter Purchase Check
		if(PlayerPrefs.GetString("SenseiBuy") == "true")
			{
			senseiCharPurUI[0].SetActive(false);
			senseiCharPurUI[1].SetActive(true);
			}
		else if(PlayerPrefs.GetString("SenseiBuy") == "false")
			{
			senseiCharPurUI[0].SetActive(true);
			senseiCharPurUI[1].SetActive(false);
			}
		//SakuraCharacter Purchase Check
		if(PlayerPrefs.GetString("SakuraBuy") == "true")
			{
			sakuraCharPurUI[0].SetActive(false);
			sakuraCharPurUI[1].SetActive(true);
			}
		else if(PlayerPrefs.GetString("SakuraBuy") == "false")
			{
			sakuraCharPurUI[0].SetActive(true);
			sakuraCharPurUI[1].SetActive(false);
			}
		//____________________________________
		// Check Outfits Purchases
		// EriStudent Outfit
		if(PlayerPrefs.GetString("EriStudent") == "true")
			{
			eriStudentOutfitUI[0].SetActive(false);
			eriStudentOutfitUI[1].SetActive(true);
			}
		else if(PlayerPrefs.GetString("EriStudent") == "false")
			{
			eriStudentOutfitUI[0].SetActive(true);
			eriStudentOutfitUI[1].SetActive(false);
			}
		// EriBikini Outfit
		if(PlayerPrefs.GetString("EriBikini") == "true")
			{
			eriBikiniOutfitUI[0].SetActive(false);
			eriBikiniOutfitUI[1].SetActive(true);
			}
		else if(PlayerPrefs.GetString("EriBikini") == "false")
			{
			eriBikiniOutfitUI[0].SetActive(true);
			eriBikiniOutfitUI[1].SetActive(false);
			}
		// EriPajama Outfit
		if(PlayerPrefs.GetString("EriPajama") == "true")
			{
			eriPajamaOutfitUI[0].SetActive(false);
			eriPajamaOutfitUI[1].SetActive(true);
			}
		else if(PlayerPrefs.GetString("EriPajama") == "false")
			{
			eriPajamaOutfitUI[0].SetActive(true);
			eriPajamaOutfitUI[1].SetActive(false);
			}
		// AkaneStudent2 Outfit
		if(PlayerPrefs.GetString("AkaneStudent2") == "true")
			{
			akaneStudent2OutfitUI[0].SetActive(false);
			akaneStudent2OutfitUI[1].SetActive(true);
			}
		else if(PlayerPrefs.GetString("AkaneStudent2") == "false")
			{
			akaneStudent2OutfitUI[0].SetActive(true);
			akaneStudent2OutfitUI[1].SetActive(false);
			}
		// AkaneBikini Outfit
		if(PlayerPrefs.GetString("AkaneBikini") == "true")
			{
			akaneBikiniOutfitUI[0].SetActive(false);
			akaneBikiniOutfitUI[1].SetActive(true);
			}
		else if(PlayerPrefs.GetString("AkaneBikini") == "false")
			{
			akaneBikiniOutfitUI[0].SetActive(true);
			akaneBikiniOutfitUI[1].SetActive(false);
			}
		// SenseiBikini Outfit
		if(PlayerPrefs.GetString("SenseiBikini") == "true")
			{
			senseiBikiniOutfitUI[0].SetActive(false);
			senseiBikiniOutfitUI[1].SetActive(true);
			}
		else if(PlayerPrefs.GetString("SenseiBikini") == "false")
			{
			senseiBikiniOutfitUI[0].SetActive(true);
			senseiBikiniOutfitUI[1].SetActive(false);
			}
		// SakuraChest Outfit
		if(PlayerPrefs.GetString("SakuraChest") == "true")
			{
			sakuraChestOutfitUI[0].SetActive(false);
			sakuraChestOutfitUI[1].SetActive(true);
			}
		else if(PlayerPrefs.GetString("SakuraChest") == "false")
			{
			sakuraChestOutfitUI[0].SetActive(true);
			sakuraChestOutfitUI[1].SetActive(false);
			}
		// SakuraFull Outfit
		if(PlayerPrefs.GetString("SakuraFull") == "true")
			{
			sakuraFullOutfitUI[0].SetActive(false);
			sakuraFullOutfitUI[1].SetActive(true);
			}
		else if(PlayerPrefs.GetString("SakuraFull") == "false")
			{
			sakuraFullOutfitUI[0].SetActive(true);
			sakuraFullOutfitUI[1].SetActive(false);
			}
		//____________________________________
		// Check Level Purchases
		//Class Room Level
		if(PlayerPrefs.GetString("ClassBuy") == "true")
			{
			classRoomUI[0].SetActive(false);
			classRoomUI[1].SetActive(true);
			}
		else if(PlayerPrefs.GetString("ClassBuy") == "false")
			{
			classRoomUI[0].SetActive(true);
			classRoomUI[1].SetActive(false);
			}
		//Beach Level
		if(PlayerPrefs.GetString("BeachBuy") == "true")
			{
			beachUI[0].SetActive(false);
			beachUI[1].SetActive(true);
			}
		else if(PlayerPrefs.GetString("BeachBuy") == "false")
			{
			beachUI[0].SetActive(true);
			beachUI[1].SetActive(false);
			}
		//Bar Level
		if(PlayerPrefs.GetString("BarBuy") == "true")
			{
			barUI[0].SetActive(false);
			barUI[1].SetActive(true);
			}
		else if(PlayerPrefs.GetString("BarBuy") == "false")
			{
			barUI[0].SetActive(true);
			barUI[1].SetActive(false);
			}
		//Nightclub Level
		if(PlayerPrefs.GetString("NightClubBuy") == "true")
			{
			nightClubUI[0].SetActive(false);
			nightClubUI[1].SetActive(true);
			}
		else if(PlayerPrefs.GetString("NightClubBuy") == "false")
			{
			nightClubUI[0].SetActive(true);
			nightClubUI[1].SetActive(false);
			}
		//DowntownLevel
		if(PlayerPrefs.GetString("DowntownBuy") == "true")
			{
			downTownUI[0].SetActive(false);
			downTownUI[1].SetActive(true);
			}
		else if(PlayerPrefs.GetString("DowntownBuy") == "false")
			{
			downTownUI[0].SetActive(true);
			downTownUI[1].SetActive(false);
			}
		//Streets Level
		if(PlayerPrefs.GetString("StreetsBuy") == "true")
			{
			streetsUI[0].SetActive(false);
			streetsUI[1].SetActive(true);
			}
		else if(PlayerPrefs.GetString("StreetsBuy") == "false")
			{
			streetsUI[0].SetActive(true);
			streetsUI[1].SetActive(false);
			}
		}
	/// <summary>
	/// Repeats Start's flag-to-UI sync for characters, outfits and levels without touching coins or
	/// labels; UnlockEverything relies on it to show its changes at once.
	/// </summary>
	public void CheckAllPurchases() // Check if any item was purchased
		{
		// Check Character Purchases
		//AkaneCharacter Purchase Check
		if(PlayerPrefs.GetString("AkaneBuy") == "true")
			{
			akaneCharPurUI[0].SetActive(false);
			akaneCharPurUI[1].SetActive(true);
			}
		else if(PlayerPrefs.GetString("AkaneBuy") == "false")
			{
			akaneCharPurUI[0].SetActive(true);
			akaneCharPurUI[1].SetActive(false);
			}
		// SenseiCharacter Purchase Check
		if(PlayerPrefs.GetString("SenseiBuy") == "true")
			{
			senseiCharPurUI[0].SetActive(false);
			senseiCharPurUI[1].SetActive(true);
			}
		else if(PlayerPrefs.GetString("SenseiBuy") == "false")
			{
			senseiCharPurUI[0].SetActive(true);
			senseiCharPurUI[1].SetActive(false);
			}
		//SakuraCharacter Purchase Check
		if(PlayerPrefs.GetString("SakuraBuy") == "true")
			{
			sakuraCharPurUI[0].SetActive(false);
			sakuraCharPurUI[1].SetActive(true);
			}
		else if(PlayerPrefs.GetString("SakuraBuy") == "false")
			{
			sakuraCharPurUI[0].SetActive(true);
			sakuraCharPurUI[1].SetActive(false);
			}
		//____________________________________
		// Check Outfits Purchases
		// EriStudent Outfit
		if(PlayerPrefs.GetString("EriStudent") == "true")
			{
			eriStudentOutfitUI[0].SetActive(false);
			eriStudentOutfitUI[1].SetActive(true);
			}
		else if(PlayerPrefs.GetString("EriStudent") == "false")
			{
			eriStudentOutfitUI[0].SetActive(true);
			eriStudentOutfitUI[1].SetActive(false);
			}
		// EriBikini Outfit
		if(PlayerPrefs.GetString("EriBikini") == "true")
			{
			eriBikiniOutfitUI[0].SetActive(false);
			eriBikiniOutfitUI[1].SetActive(true);
			}
		else if(PlayerPrefs.GetString("EriBikini") == "false")
			{
			eriBikiniOutfitUI[0].SetActive(true);
			eriBikiniOutfitUI[1].SetActive(false);
			}
		// EriPajama Outfit
		if(PlayerPrefs.GetString("EriPajama") == "true")
			{
			eriPajamaOutfitUI[0].SetActive(false);
			eriPajamaOutfitUI[1].SetActive(true);
			}
		else if(PlayerPrefs.GetString("EriPajama") == "false")
			{
			eriPajamaOutfitUI[0].SetActive(true);
			eriPajamaOutfitUI[1].SetActive(false);
			}
		// AkaneStudent2 Outfit
		if(PlayerPrefs.GetString("AkaneStudent2") == "true")
			{
			akaneStudent2OutfitUI[0].SetActive(false);
			akaneStudent2OutfitUI[1].SetActive(true);
			}
		else if(PlayerPrefs.GetString("AkaneStudent2") == "false")
			{
			akaneStudent2OutfitUI[0].SetActive(true);
			akaneStudent2OutfitUI[1].SetActive(false);
			}
		// AkaneBikini Outfit
		if(PlayerPrefs.GetString("AkaneBikini") == "true")
			{
			akaneBikiniOutfitUI[0].SetActive(false);
			akaneBikiniOutfitUI[1].SetActive(true);
			}
		else if(PlayerPrefs.GetString("AkaneBikini") == "false")
			{
			akaneBikiniOutfitUI[0].SetActive(true);
			akaneBikiniOutfitUI[1].SetActive(false);
			}
		// SenseiBikini Outfit
		if(PlayerPrefs.GetString("SenseiBikini") == "true")
			{
			senseiBikiniOutfitUI[0].SetActive(false);
			senseiBikiniOutfitUI[1].SetActive(true);
			}
		else if(PlayerPrefs.GetString("SenseiBikini") == "false")
			{
			senseiBikiniOutfitUI[0].SetActive(true);
			senseiBikiniOutfitUI[1].SetActive(false);
			}
		// SakuraChest Outfit
		if(PlayerPrefs.GetString("SakuraChest") == "true")
			{
			sakuraChestOutfitUI[0].SetActive(false);
			sakuraChestOutfitUI[1].SetActive(true);
			}
		else if(PlayerPrefs.GetString("SakuraChest") == "false")
			{
			sakuraChestOutfitUI[0].SetActive(true);
			sakuraChestOutfitUI[1].SetActive(false);
			}
		// SakuraFull Outfit
		if(PlayerPrefs.GetString("SakuraFull") == "true")
			{
			sakuraFullOutfitUI[0].SetActive(false);
			sakuraFullOutfitUI[1].SetActive(true);
			}
		else if(PlayerPrefs.GetString("SakuraFull") == "false")
			{
			sakuraFullOutfitUI[0].SetActive(true);
			sakuraFullOutfitUI[1].SetActive(false);
			}
		//____________________________________
		// Check Level Purchases
		//Class Room Level
		if(PlayerPrefs.GetString("ClassBuy") == "true")
			{
			classRoomUI[0].SetActive(false);
			classRoomUI[1].SetActive(true);
			}
		else if(PlayerPrefs.GetString("ClassBuy") == "false")
			{
			classRoomUI[0].SetActive(true);
			classRoomUI[1].SetActive(false);
			}
		//Beach Level
		if(PlayerPrefs.GetString("BeachBuy") == "true")
			{
			beachUI[0].SetActive(false);
			beachUI[1].SetActive(true);
			}
		else if(PlayerPrefs.GetString("BeachBuy") == "false")
			{
			beachUI[0].SetActive(true);
			beachUI[1].SetActive(false);
			}
		//Bar Level
		if(PlayerPrefs.GetString("BarBuy") == "true")
			{
			barUI[0].SetActive(false);
			barUI[1].SetActive(true);
			}
		else if(PlayerPrefs.GetString("BarBuy") == "false")
			{
			barUI[0].SetActive(true);
			barUI[1].SetActive(false);
			}
		//Nightclub Level
		if(PlayerPrefs.GetString("NightClubBuy") == "true")
			{
			nightClubUI[0].SetActive(false);
			nightClubUI[1].SetActive(true);
			}
		else if(PlayerPrefs.GetString("NightClubBuy") == "false")
			{
			nightClubUI[0].SetActive(true);
			nightClubUI[1].SetActive(false);
			}
		//DowntownLevel
		if(PlayerPrefs.GetString("DowntownBuy") == "true")
			{
			downTownUI[0].SetActive(false);
			downTownUI[1].SetActive(true);
			}
		else if(PlayerPrefs.GetString("DowntownBuy") == "false")
			{
			downTownUI[0].SetActive(true);
			downTownUI[1].SetActive(false);
			}
		//Streets Level
		if(PlayerPrefs.GetString("StreetsBuy") == "true")
			{
			streetsUI[0].SetActive(false);
			streetsUI[1].SetActive(true);
			}
		else if(PlayerPrefs.GetString("StreetsBuy") == "false")
			{
			streetsUI[0].SetActive(true);
			streetsUI[1].SetActive(false);
			}
		}
	/// <summary>
	/// Syncs only the three character pairs, for callers that changed nothing but character flags.
	/// </summary>
	public void CheckCharPurchase()
		{
		// Check Character Purchases
		//AkaneCharacter Purchase Check
		if(PlayerPrefs.GetString("AkaneBuy") == "true")
			{
			akaneCharPurUI[0].SetActive(false);
			akaneCharPurUI[1].SetActive(true);
			}
		else if(PlayerPrefs.GetString("AkaneBuy") == "false")
			{
			akaneCharPurUI[0].SetActive(true);
			akaneCharPurUI[1].SetActive(false);
			}
		// SenseiCharacter Purchase Check
		if(PlayerPrefs.GetString("SenseiBuy") == "true")
			{
			senseiCharPurUI[0].SetActive(false);
			senseiCharPurUI[1].SetActive(true);
			}
		else if(PlayerPrefs.GetString("SenseiBuy") == "false")
			{
			senseiCharPurUI[0].SetActive(true);
			senseiCharPurUI[1].SetActive(false);
			}
		//SakuraCharacter Purchase Check
		if(PlayerPrefs.GetString("SakuraBuy") == "true")
			{
			sakuraCharPurUI[0].SetActive(false);
			sakuraCharPurUI[1].SetActive(true);
			}
		else if(PlayerPrefs.GetString("SakuraBuy") == "false")
			{
			sakuraCharPurUI[0].SetActive(true);
			sakuraCharPurUI[1].SetActive(false);
			}
		}
	// ---- Buy Scenes Show -----
	public void BuyAkaneSackShow()
		{
		// Started by name, so the string must match the coroutine's method name exactly; renaming
		// one without the other stops the coroutine from starting.
		StartCoroutine("AkaneSackWait");
		}
	public IEnumerator AkaneSackWait()
		{
		// The sack appears half a second after the call, not at once.
		yield return new WaitForSeconds(0.5f);
		akanePurSack.SetActive(true);
		}
	public void HideAkaneSack()
		{
		// Started by name, like the show call.
		StartCoroutine("HideAkaneWait");
		}
	public IEnumerator HideAkaneWait()
		{
		// If the sack is showing, it plays "Exit" and is switched off one second later; if it is
		// already hidden, it is simply kept off with no wait.
		if(akanePurSack.active == true)
			{
			akanePurSack.GetComponent<Animator>().Play("Exit");
			yield return new WaitForSeconds(1);
			akanePurSack.SetActive(false);
			}
		else
			{
			akanePurSack.SetActive(false);
			}
		}
	// ---- Character Purchasing ----
	public void BuyAkaneChar()
		{
		// The check is inclusive: with 50 coins and a price of 50 the purchase goes through and
		// leaves 0.
		if(PlayerPrefs.GetInt("_Coins") >= charPrices[0])
			{
			// Switching the buy button off at once means it cannot be pressed again during the
			// one-second exit animation.
			akaneCharPurUI[0].GetComponent<UIButton>().enabled = false;
			SongLvlSel.instance.buttonSounds.clip = purchaseSound;
			SongLvlSel.instance.buttonSounds.Play();
			// The flag is written before the coins are deducted, and both go through PlayerPrefs.
			PlayerPrefs.SetString("AkaneBuy", "true");
			// The sack is switched off directly here, without HideAkaneWait's exit animation.
			akanePurSack.SetActive(false);
			// Read, subtract and write back: 120 coins and a price of 80 leave 40 under "_Coins".
			int currCoins = PlayerPrefs.GetInt("_Coins");
			currCoins -= charPrices[0];
			PlayerPrefs.SetInt("_Coins", currCoins);
			// Refreshes the shared coin display from the value just saved.
			SongLvlSel.instance.UpdateCoins();
			// Starts the exit/enter animation and the purchase effect; the UI swap itself happens
			// inside that coroutine.
			StartCoroutine("AkaneLockedClose");
			}
		else
			{
			// On a short balance, this turns off the colliders of the Eri, Akane and Sakura outfit
			// objects held by SongLvlSel; the Sensei ones are left as they are in this branch.
			for(int i = 0; i <SongLvlSel.instance.eriOutfits.Length; i++)
				{
				SongLvlSel.instance.eriOutfits[i].GetComponent<BoxCollider>().enabled = false;
				}
			for(int i = 0; i <SongLvlSel.instance.akaneOutfits.Length; i++)
				{
				SongLvlSel.instance.akaneOutfits[i].GetComponent<BoxCollider>().enabled = false;
				}
			for(int i = 0; i <SongLvlSel.instance.sakuraOutfits.Length; i++)
				{
				SongLvlSel.instance.sakuraOutfits[i].GetComponent<BoxCollider>().enabled = false;
				}
			// The popup opens while the controls below are locked; nothing in this class unlocks
			// them on its own.
			lockPopup.GetComponent<PopupOpener>().OpenPopup();
			// Locks character selection and the Eri, Sakura and Sensei outfit buttons; the Enable
			// methods of the same names restore them.
			DisableCharSelect();
			DisableEriOutfitsSelect();
			DisableSakuraOutfitsSelect();
			DisableSenseiOutfitsSelect();
			}
		}
	/// <summary>
	/// Timeline after a purchase: exit at 0 s, swap at 1 s, effect on at 1.2 s and off at 5.2 s.
	/// </summary>
	public IEnumerator AkaneLockedClose()
		{
		akaneCharPurUI[0].GetComponent<Animator>().Play("Exit");
		// Called before the wait, while the exit animation plays; the paired
		// CharacterOutfitCallBuff call comes only after the one-second wait.
		SongLvlSel.instance.CharacterOutfitUIOFFDetermine();
		yield return new WaitForSeconds(1);
		SongLvlSel.instance.CharacterOutfitCallBuff();
		// The swap waits for the exit animation, so the buy object stays visible, with its button
		// off, for that second.
		akaneCharPurUI[0].SetActive(false);
		akaneCharPurUI[1].SetActive(true);
		akaneCharPurUI[1].GetComponent<Animator>().Play("Enter");
		// A short gap between the bought object's "Enter" and the purchase effect.
		yield return new WaitForSeconds(0.2f);
		akaneCharPurchasePop.SetActive(true);
		yield return new WaitForSeconds(4);
		akaneCharPurchasePop.SetActive(false);
		}
	// ---- Buy Scenes Show -----
	public void BuySenseiSackShow()
		{
		StartCoroutine("SenseiSackWait");
		}
	public IEnumerator SenseiSackWait()
		{
		yield return new WaitForSeconds(0.5f);
		senseiPurSack.SetActive(true);
		}
	public void HideSenseiSack()
		{
		StartCoroutine("HideSenseiWait");
		}
	public IEnumerator HideSenseiWait()
		{
		if(senseiPurSack.active == true)
			{
			senseiPurSack.GetComponent<Animator>().Play("Exit");
			yield return new WaitForSeconds(1);
			senseiPurSack.SetActive(false);
			}
		else
			{
			senseiPurSack.SetActive(false);
			}
		}
	public void BuySenseiChar()
		{
		// Inclusive check against the Sensei price.
		if(PlayerPrefs.GetInt("_Coins") >= charPrices[1])
			{
			senseiCharPurUI[0].GetComponent<UIButton>().enabled = false;
			SongLvlSel.instance.buttonSounds.clip = purchaseSound;
			SongLvlSel.instance.buttonSounds.Play();
			PlayerPrefs.SetString("SenseiBuy", "true");
			senseiPurSack.SetActive(false);
			int currCoins = PlayerPrefs.GetInt("_Coins");
			currCoins -= charPrices[1];
			PlayerPrefs.SetInt("_Coins", currCoins);
			SongLvlSel.instance.UpdateCoins();
			StartCoroutine("SenseiLockedClose");
			}
		else
			{
			for(int i = 0; i <SongLvlSel.instance.eriOutfits.Length; i++)
				{
				SongLvlSel.instance.eriOutfits[i].GetComponent<BoxCollider>().enabled = false;
				}
			for(int i = 0; i <SongLvlSel.instance.akaneOutfits.Length; i++)
				{
				SongLvlSel.instance.akaneOutfits[i].GetComponent<BoxCollider>().enabled = false;
				}
			for(int i = 0; i <SongLvlSel.instance.sakuraOutfits.Length; i++)
				{
				SongLvlSel.instance.sakuraOutfits[i].GetComponent<BoxCollider>().enabled = false;
				}
			lockPopup.GetComponent<PopupOpener>().OpenPopup();
			DisableCharSelect();
			DisableEriOutfitsSelect();
			DisableAkaneOutfitsSelect();
			DisableSakuraOutfitsSelect();
			}
		}
	/// <summary>
	/// Same one-second exit, swap, 0.2-second gap and 4-second effect as the Akane coroutine.
	/// </summary>
	public IEnumerator SenseiLockedClose()
		{
		senseiCharPurUI[0].GetComponent<Animator>().Play("Exit");
		SongLvlSel.instance.CharacterOutfitUIOFFDetermine();
		yield return new WaitForSeconds(1);
		SongLvlSel.instance.CharacterOutfitCallBuff();
		senseiCharPurUI[0].SetActive(false);
		senseiCharPurUI[1].SetActive(true);
		senseiCharPurUI[1].GetComponent<Animator>().Play("Enter");
		yield return new WaitForSeconds(0.2f);
		senseiCharPurchasePop.SetActive(true);
		yield return new WaitForSeconds(4);
		senseiCharPurchasePop.SetActive(false);
		}
	// ---- Buy Scenes Show -----
	public void BuySakuraSackShow()
		{
		StartCoroutine("SakuraSackWait");
		}
	public IEnumerator SakuraSackWait()
		{
		yield return new WaitForSeconds(0.5f);
		sakuraPurSack.SetActive(true);
		}
	public void HideSakuraSack()
		{
		StartCoroutine("HideSakuraWait");
		}
	public IEnumerator HideSakuraWait()
		{
		if(sakuraPurSack.active == true)
			{
			sakuraPurSack.GetComponent<Animator>().Play("Exit");
			yield return new WaitForSeconds(1);
			sakuraPurSack.SetActive(false);
			}
		else
			{
			sakuraPurSack.SetActive(false);
			}
		}
	public void BuySakuraChar()
		{
		if(PlayerPrefs.GetInt("_Coins") >= charPrices[2])
			{
			sakuraCharPurUI[0].GetComponent<UIButton>().enabled = false;
			SongLvlSel.instance.buttonSounds.clip = purchaseSound;
			SongLvlSel.instance.buttonSounds.Play();
			PlayerPrefs.SetString("SakuraBuy", "true");
			sakuraPurSack.SetActive(false);
			int currCoins = PlayerPrefs.GetInt("_Coins");
			currCoins -= charPrices[2];
			PlayerPrefs.SetInt("_Coins", currCoins);
			SongLvlSel.instance.UpdateCoins();
			StartCoroutine("SakuraLockedClose");
			}
		else
			{
			for(int i = 0; i <SongLvlSel.instance.eriOutfits.Length; i++)
				{
				SongLvlSel.instance.eriOutfits[i].GetComponent<BoxCollider>().enabled = false;
				}
			for(int i = 0; i <SongLvlSel.instance.akaneOutfits.Length; i++)
				{
				SongLvlSel.instance.akaneOutfits[i].GetComponent<BoxCollider>().enabled = false;
				}
			for(int i = 0; i <SongLvlSel.instance.senseiOutfits.Length; i++)
				{
				SongLvlSel.instance.senseiOutfits[i].GetComponent<BoxCollider>().enabled = false;
				}
			lockPopup.GetComponent<PopupOpener>().OpenPopup();
			DisableCharSelect();
			DisableEriOutfitsSelect();
			DisableAkaneOutfitsSelect();
			DisableSenseiOutfitsSelect();
			}
		}
	/// <summary>
	/// Same timeline as the other character coroutines, ending with the Sakura effect hidden after
	/// 4 seconds.
	/// </summary>
	public IEnumerator SakuraLockedClose()
		{
		sakuraCharPurUI[0].GetComponent<Animator>().Play("Exit");
		SongLvlSel.instance.CharacterOutfitUIOFFDetermine();
		yield return new WaitForSeconds(1);
		SongLvlSel.instance.CharacterOutfitCallBuff();
		sakuraCharPurUI[0].SetActive(false);
		sakuraCharPurUI[1].SetActive(true);
		sakuraCharPurUI[1].GetComponent<Animator>().Play("Enter");
		yield return new WaitForSeconds(0.2f);
		sakuraCharPurchasePop.SetActive(true);
		yield return new WaitForSeconds(4);
		sakuraCharPurchasePop.SetActive(false);
		}
	// ---- Control Buy Interfaces ----
	public void DisableCharPurUI() {akaneCharPurUI[0].GetComponent<UIButton>().enabled = false; akaneCharPurUI[1].GetComponent<UIButton>().enabled = false; senseiCharPurUI[0].GetComponent<UIButton>().enabled = false; senseiCharPurUI[1].GetComponent<UIButton>().enabled = false; sakuraCharPurUI[0].GetComponent<UIButton>().enabled = false; sakuraCharPurUI[1].GetComponent<UIButton>().enabled = false; }
	public void EnableCharPurUI() {akaneCharPurUI[0].GetComponent<UIButton>().enabled = true; akaneCharPurUI[1].GetComponent<UIButton>().enabled = true; senseiCharPurUI[0].GetComponent<UIButton>().enabled = true; senseiCharPurUI[1].GetComponent<UIButton>().enabled = true; sakuraCharPurUI[0].GetComponent<UIButton>().enabled = true; sakuraCharPurUI[1].GetComponent<UIButton>().enabled = true; }
	/// <summary>
	/// Needs a UIButton on each of the three sacks.
	/// </summary>
	public void DisableCharSacks() {akanePurSack.GetComponent<UIButton>().enabled = false; senseiPurSack.GetComponent<UIButton>().enabled = false; sakuraPurSack.GetComponent<UIButton>().enabled = false; }
	public void EnableCharSacks() {akanePurSack.GetComponent<UIButton>().enabled = true; senseiPurSack.GetComponent<UIButton>().enabled = true; sakuraPurSack.GetComponent<UIButton>().enabled = true; }
	/// <summary>
	/// Turns off the BoxCollider on every outfit object of all four characters held by SongLvlSel.
	/// </summary>
	public void DisableCharRotate() 
		{
		for(int i = 0; i < SongLvlSel.instance.eriOutfits.Length; i++)
			{
			SongLvlSel.instance.eriOutfits[i].GetComponent<BoxCollider>().enabled = false;
			}
		for(int i = 0; i < SongLvlSel.instance.akaneOutfits.Length; i++)
			{
			SongLvlSel.instance.akaneOutfits[i].GetComponent<BoxCollider>().enabled = false;
			}
		for(int i = 0; i < SongLvlSel.instance.senseiOutfits.Length; i++)
			{
			SongLvlSel.instance.senseiOutfits[i].GetComponent<BoxCollider>().enabled = false;
			}
		for(int i = 0; i < SongLvlSel.instance.sakuraOutfits.Length; i++)
			{
			SongLvlSel.instance.sakuraOutfits[i].GetComponent<BoxCollider>().enabled = false;
			}
		}
	/// <summary>
	/// Exact inverse of DisableCharRotate across all four characters' outfit objects.
	/// </summary>
	public void EnableCharRotate() 
		{
		for(int i = 0; i < SongLvlSel.instance.eriOutfits.Length; i++)
			{
			SongLvlSel.instance.eriOutfits[i].GetComponent<BoxCollider>().enabled = true;
			}
		for(int i = 0; i < SongLvlSel.instance.akaneOutfits.Length; i++)
			{
			SongLvlSel.instance.akaneOutfits[i].GetComponent<BoxCollider>().enabled = true;
			}
		for(int i = 0; i < SongLvlSel.instance.senseiOutfits.Length; i++)
			{
			SongLvlSel.instance.senseiOutfits[i].GetComponent<BoxCollider>().enabled = true;
			}
		for(int i = 0; i < SongLvlSel.instance.sakuraOutfits.Length; i++)
			{
			SongLvlSel.instance.sakuraOutfits[i].GetComponent<BoxCollider>().enabled = true;
			}
		}
	// ---- Eri Buy ----
	public void BuyEriStudent()
		{
		// Uses eriOutfitPrices[0], the Student price; the sweater has no price entry.
		if(PlayerPrefs.GetInt("_Coins") >= eriOutfitPrices[0])
			{
			eriStudentOutfitUI[0].GetComponent<UIButton>().enabled = false;
			SongLvlSel.instance.buttonSounds.clip = purchaseSound;
			SongLvlSel.instance.buttonSounds.Play();
			PlayerPrefs.SetString("EriStudent", "true");
			int currCoins = PlayerPrefs.GetInt("_Coins");
			currCoins -= eriOutfitPrices[0];
			PlayerPrefs.SetInt("_Coins", currCoins);
			SongLvlSel.instance.UpdateCoins();
			StartCoroutine("EriStudentLockedClose");
			}
		else
			{
			// On a short balance, only Eri's outfit colliders are turned off, along with the
			// character and Eri outfit buttons.
			for(int i = 0; i <SongLvlSel.instance.eriOutfits.Length; i++)
				{
				SongLvlSel.instance.eriOutfits[i].GetComponent<BoxCollider>().enabled = false;
				}
			lockPopup.GetComponent<PopupOpener>().OpenPopup();
			DisableCharSelect();
			DisableEriOutfitsSelect();
			}
		}
	/// <summary>
	/// Exit, then a swap at 1 s, then eriPurchasePop[0] shown from 1.2 s to 5.2 s.
	/// </summary>
	public IEnumerator EriStudentLockedClose()
		{
		eriStudentOutfitUI[0].GetComponent<Animator>().Play("Exit");
		yield return new WaitForSeconds(1);
		eriStudentOutfitUI[0].SetActive(false);
		eriStudentOutfitUI[1].SetActive(true);
		eriStudentOutfitUI[1].GetComponent<Animator>().Play("Enter");
		yield return new WaitForSeconds(0.2f);
		eriPurchasePop[0].SetActive(true);
		yield return new WaitForSeconds(4);
		eriPurchasePop[0].SetActive(false);
		}
	/// <summary>
	/// Same as BuyEriStudent but uses price index 1, the "EriBikini" flag and eriPurchasePop[1].
	/// </summary>
	public void BuyEriBikini()
		{
		if(PlayerPrefs.GetInt("_Coins") >= eriOutfitPrices[1])
			{
			eriBikiniOutfitUI[0].GetComponent<UIButton>().enabled = false;
			SongLvlSel.instance.buttonSounds.clip = purchaseSound;
			SongLvlSel.instance.buttonSounds.Play();
			PlayerPrefs.SetString("EriBikini", "true");
			int currCoins = PlayerPrefs.GetInt("_Coins");
			currCoins -= eriOutfitPrices[1];
			PlayerPrefs.SetInt("_Coins", currCoins);
			SongLvlSel.instance.UpdateCoins();
			StartCoroutine("EriBikiniLockedClose");
			}
		else
			{
			for(int i = 0; i <SongLvlSel.instance.eriOutfits.Length; i++)
				{
				SongLvlSel.instance.eriOutfits[i].GetComponent<BoxCollider>().enabled = false;
				}
			lockPopup.GetComponent<PopupOpener>().OpenPopup();
			DisableCharSelect();
			DisableEriOutfitsSelect();
			}
		}
	/// <summary>
	/// Same timeline as EriStudentLockedClose, on the bikini pair.
	/// </summary>
	public IEnumerator EriBikiniLockedClose()
		{
		eriBikiniOutfitUI[0].GetComponent<Animator>().Play("Exit");
		yield return new WaitForSeconds(1);
		eriBikiniOutfitUI[0].SetActive(false);
		eriBikiniOutfitUI[1].SetActive(true);
		eriBikiniOutfitUI[1].GetComponent<Animator>().Play("Enter");
		yield return new WaitForSeconds(0.2f);
		eriPurchasePop[1].SetActive(true);
		yield return new WaitForSeconds(4);
		eriPurchasePop[1].SetActive(false);
		}
	/// <summary>
	/// Same flow, using price index 2, the "EriPajama" flag and eriPurchasePop[2].
	/// </summary>
	public void BuyEriPajama()
		{
		if(PlayerPrefs.GetInt("_Coins") >= eriOutfitPrices[2])
			{
			eriPajamaOutfitUI[0].GetComponent<UIButton>().enabled = false;
			SongLvlSel.instance.buttonSounds.clip = purchaseSound;
			SongLvlSel.instance.buttonSounds.Play();
			PlayerPrefs.SetString("EriPajama", "true");
			int currCoins = PlayerPrefs.GetInt("_Coins");
			currCoins -= eriOutfitPrices[2];
			PlayerPrefs.SetInt("_Coins", currCoins);
			SongLvlSel.instance.UpdateCoins();
			StartCoroutine("EriPajamaLockedClose");
			}
		else
			{
			for(int i = 0; i <SongLvlSel.instance.eriOutfits.Length; i++)
				{
				SongLvlSel.instance.eriOutfits[i].GetComponent<BoxCollider>().enabled = false;
				}
			lockPopup.GetComponent<PopupOpener>().OpenPopup();
			DisableCharSelect();
			DisableEriOutfitsSelect();
			}
		}
	/// <summary>
	/// Same timeline, on the pajama pair.
	/// </summary>
	public IEnumerator EriPajamaLockedClose()
		{
		eriPajamaOutfitUI[0].GetComponent<Animator>().Play("Exit");
		yield return new WaitForSeconds(1);
		eriPajamaOutfitUI[0].SetActive(false);
		eriPajamaOutfitUI[1].SetActive(true);
		eriPajamaOutfitUI[1].GetComponent<Animator>().Play("Enter");
		yield return new WaitForSeconds(0.2f);
		eriPurchasePop[2].SetActive(true);
		yield return new WaitForSeconds(4);
		eriPurchasePop[2].SetActive(false);
		}
	// ---- Akane Buy ----
	public void BuyAkaneStudent2()
		{
		if(PlayerPrefs.GetInt("_Coins") >= akaneOutfitPrices[0]) // Buy Akane Student 2
			{
			akaneStudent2OutfitUI[0].GetComponent<UIButton>().enabled = false;
			SongLvlSel.instance.buttonSounds.clip = purchaseSound;
			SongLvlSel.instance.buttonSounds.Play();
			PlayerPrefs.SetString("AkaneStudent2", "true");
			int currCoins = PlayerPrefs.GetInt("_Coins");
			currCoins -= akaneOutfitPrices[0];
			PlayerPrefs.SetInt("_Coins", currCoins);
			SongLvlSel.instance.UpdateCoins();
			StartCoroutine("AkaneStudent2LockedClose");
			}
		else
			{
			for(int i = 0; i <SongLvlSel.instance.akaneOutfits.Length; i++)
				{
				SongLvlSel.instance.akaneOutfits[i].GetComponent<BoxCollider>().enabled = false;
				}
			lockPopup.GetComponent<PopupOpener>().OpenPopup();
			DisableCharSelect();
			DisableAkaneOutfitsSelect();
			}
		}
	/// <summary>
	/// Same exit, swap and effect timeline, using akanePurchasePop[0].
	/// </summary>
	public IEnumerator AkaneStudent2LockedClose()
		{
		akaneStudent2OutfitUI[0].GetComponent<Animator>().Play("Exit");
		yield return new WaitForSeconds(1);
		akaneStudent2OutfitUI[0].SetActive(false);
		akaneStudent2OutfitUI[1].SetActive(true);
		akaneStudent2OutfitUI[1].GetComponent<Animator>().Play("Enter");
		yield return new WaitForSeconds(0.2f);
		akanePurchasePop[0].SetActive(true);
		yield return new WaitForSeconds(4);
		akanePurchasePop[0].SetActive(false);
		}
	/// <summary>
	/// Same flow with akaneOutfitPrices[1] and the "AkaneBikini" flag.
	/// </summary>
	public void BuyAkaneBikini()
		{
		if(PlayerPrefs.GetInt("_Coins") >= akaneOutfitPrices[1])
			{
			akaneBikiniOutfitUI[0].GetComponent<UIButton>().enabled = false;
			SongLvlSel.instance.buttonSounds.clip = purchaseSound;
			SongLvlSel.instance.buttonSounds.Play();
			PlayerPrefs.SetString("AkaneBikini", "true");
			int currCoins = PlayerPrefs.GetInt("_Coins");
			currCoins -= akaneOutfitPrices[1];
			PlayerPrefs.SetInt("_Coins", currCoins);
			SongLvlSel.instance.UpdateCoins();
			StartCoroutine("AkaneBikiniLockedClose");
			}
		else
			{
			for(int i = 0; i <SongLvlSel.instance.akaneOutfits.Length; i++)
				{
				SongLvlSel.instance.akaneOutfits[i].GetComponent<BoxCollider>().enabled = false;
				}
			lockPopup.GetComponent<PopupOpener>().OpenPopup();
			DisableCharSelect();
			DisableAkaneOutfitsSelect();
			}
		}
	/// <summary>
	/// Same timeline, using akanePurchasePop[1].
	/// </summary>
	public IEnumerator AkaneBikiniLockedClose()
		{
		akaneBikiniOutfitUI[0].GetComponent<Animator>().Play("Exit");
		yield return new WaitForSeconds(1);
		akaneBikiniOutfitUI[0].SetActive(false);
		akaneBikiniOutfitUI[1].SetActive(true);
		akaneBikiniOutfitUI[1].GetComponent<Animator>().Play("Enter");
		yield return new WaitForSeconds(0.2f);
		akanePurchasePop[1].SetActive(true);
		yield return new WaitForSeconds(4);
		akanePurchasePop[1].SetActive(false);
		}
	// ---- Sensei Buy ----
	public void BuySenseiBikini()
		{
		if(PlayerPrefs.GetInt("_Coins") >= senseiOutfitPrices[0])
			{
			senseiBikiniOutfitUI[0].GetComponent<UIButton>().enabled = false;
			SongLvlSel.instance.buttonSounds.clip = purchaseSound;
			SongLvlSel.instance.buttonSounds.Play();
			PlayerPrefs.SetString("SenseiBikini", "true");
			int currCoins = PlayerPrefs.GetInt("_Coins");
			currCoins -= senseiOutfitPrices[0];
			PlayerPrefs.SetInt("_Coins", currCoins);
			SongLvlSel.instance.UpdateCoins();
			StartCoroutine("SenseiBikiniLockedClose");
			}
		else
			{
			// Failure turns off only Sensei's outfit colliders, plus the character and Sensei
			// outfit buttons.
			for(int i = 0; i <SongLvlSel.instance.senseiOutfits.Length; i++)
				{
				SongLvlSel.instance.senseiOutfits[i].GetComponent<BoxCollider>().enabled = false;
				}
			lockPopup.GetComponent<PopupOpener>().OpenPopup();
			DisableCharSelect();
			DisableSenseiOutfitsSelect();
			}
		}
	/// <summary>
	/// Same timeline, using senseiPurchasePop[0].
	/// </summary>
	public IEnumerator SenseiBikiniLockedClose()
		{
		senseiBikiniOutfitUI[0].GetComponent<Animator>().Play("Exit");
		yield return new WaitForSeconds(1);
		senseiBikiniOutfitUI[0].SetActive(false);
		senseiBikiniOutfitUI[1].SetActive(true);
		senseiBikiniOutfitUI[1].GetComponent<Animator>().Play("Enter");
		yield return new WaitForSeconds(0.2f);
		senseiPurchasePop[0].SetActive(true);
		yield return new WaitForSeconds(4);
		senseiPurchasePop[0].SetActive(false);
		}
	// ---- Sakura Buy ----
	public void BuySakuraChest()
		{
		if(PlayerPrefs.GetInt("_Coins") >= sakuraOutfitPrices[0])
			{
			sakuraChestOutfitUI[0].GetComponent<UIButton>().enabled = false;
			SongLvlSel.instance.buttonSounds.clip = purchaseSound;
			SongLvlSel.instance.buttonSounds.Play();
			PlayerPrefs.SetString("SakuraChest", "true");
			int currCoins = PlayerPrefs.GetInt("_Coins");
			currCoins -= sakuraOutfitPrices[0];
			PlayerPrefs.SetInt("_Coins", currCoins);
			SongLvlSel.instance.UpdateCoins();
			StartCoroutine("SakuraChestLockedClose");
			}
		else
			{
			for(int i = 0; i <SongLvlSel.instance.sakuraOutfits.Length; i++)
				{
				SongLvlSel.instance.sakuraOutfits[i].GetComponent<BoxCollider>().enabled = false;
				}
			lockPopup.GetComponent<PopupOpener>().OpenPopup();
			DisableCharSelect();
			DisableSakuraOutfitsSelect();
			}
		}
	/// <summary>
	/// Same timeline, using sakuraPurchasePop[0].
	/// </summary>
	public IEnumerator SakuraChestLockedClose()
		{
		sakuraChestOutfitUI[0].GetComponent<Animator>().Play("Exit");
		yield return new WaitForSeconds(1);
		sakuraChestOutfitUI[0].SetActive(false);
		sakuraChestOutfitUI[1].SetActive(true);
		sakuraChestOutfitUI[1].GetComponent<Animator>().Play("Enter");
		yield return new WaitForSeconds(0.2f);
		sakuraPurchasePop[0].SetActive(true);
		yield return new WaitForSeconds(4);
		sakuraPurchasePop[0].SetActive(false);
		}
	/// <summary>
	/// Uses sakuraOutfitPrices[1] and the "SakuraFull" flag.
	/// </summary>
	public void BuySakuraFull()
		{
		if(PlayerPrefs.GetInt("_Coins") >= sakuraOutfitPrices[1])
			{
			sakuraFullOutfitUI[0].GetComponent<UIButton>().enabled = false;
			SongLvlSel.instance.buttonSounds.clip = purchaseSound;
			SongLvlSel.instance.buttonSounds.Play();
			PlayerPrefs.SetString("SakuraFull", "true");
			int currCoins = PlayerPrefs.GetInt("_Coins");
			currCoins -= sakuraOutfitPrices[1];
			PlayerPrefs.SetInt("_Coins", currCoins);
			SongLvlSel.instance.UpdateCoins();
			StartCoroutine("SakuraFullLockedClose");
			}
		else
			{
			for(int i = 0; i <SongLvlSel.instance.sakuraOutfits.Length; i++)
				{
				SongLvlSel.instance.sakuraOutfits[i].GetComponent<BoxCollider>().enabled = false;
				}
			lockPopup.GetComponent<PopupOpener>().OpenPopup();
			DisableCharSelect();
			DisableSakuraOutfitsSelect();
			}
		}
	/// <summary>
	/// Same timeline, using sakuraPurchasePop[1].
	/// </summary>
	public IEnumerator SakuraFullLockedClose()
		{
		sakuraFullOutfitUI[0].GetComponent<Animator>().Play("Exit");
		yield return new WaitForSeconds(1);
		sakuraFullOutfitUI[0].SetActive(false);
		sakuraFullOutfitUI[1].SetActive(true);
		sakuraFullOutfitUI[1].GetComponent<Animator>().Play("Enter");
		yield return new WaitForSeconds(0.2f);
		sakuraPurchasePop[1].SetActive(true);
		yield return new WaitForSeconds(4);
		sakuraPurchasePop[1].SetActive(false);
		}
	// ---- Level Buy ----
	public void BuyNightclub()
		{
		// levelPrices[0] is the nightclub price, per the index order on levelPrices.
		if(PlayerPrefs.GetInt("_Coins") >= levelPrices[0])
			{
			SongLvlSel.instance.buttonSounds.clip = purchaseSound;
			SongLvlSel.instance.buttonSounds.Play();
			PlayerPrefs.SetString("NightClubBuy", "true");
			int currCoins = PlayerPrefs.GetInt("_Coins");
			currCoins -= levelPrices[0];
			PlayerPrefs.SetInt("_Coins", currCoins);
			SongLvlSel.instance.UpdateCoins();
			StartCoroutine("NightclubLockedClose");
			}
		else
			{
			// Locks every level entry and the back arrow through their colliders until
			// EnableLevelSelect is called.
			lockPopupLevel.GetComponent<PopupOpener>().OpenPopup();
			DisableLevelSelect();
			}
		}
	/// <summary>
	/// Like the outfit coroutines, but with a 0.1-second gap before the shared levelPurchasePop, so
	/// the effect runs from 1.1 s to 5.1 s.
	/// </summary>
	public IEnumerator NightclubLockedClose()
		{
		nightClubUI[0].GetComponent<Animator>().Play("Exit");
		yield return new WaitForSeconds(1);
		nightClubUI[0].SetActive(false);
		nightClubUI[1].SetActive(true);
		nightClubUI[1].GetComponent<Animator>().Play("Enter");
		yield return new WaitForSeconds(0.1f);
		// This effect object is shared, so any level coroutine still running can switch it off.
		levelPurchasePop.SetActive(true);
		yield return new WaitForSeconds(4);
		levelPurchasePop.SetActive(false);
		}
		// -------
	public void BuyBar()
		{
		if(PlayerPrefs.GetInt("_Coins") >= levelPrices[1])
			{
			SongLvlSel.instance.buttonSounds.clip = purchaseSound;
			SongLvlSel.instance.buttonSounds.Play();
			PlayerPrefs.SetString("BarBuy", "true");
			int currCoins = PlayerPrefs.GetInt("_Coins");
			currCoins -= levelPrices[1];
			PlayerPrefs.SetInt("_Coins", currCoins);
			SongLvlSel.instance.UpdateCoins();
			StartCoroutine("BarLockedClose");
			}
		else
			{
			lockPopupLevel.GetComponent<PopupOpener>().OpenPopup();
			DisableLevelSelect();
			}
		}
	public IEnumerator BarLockedClose()
		{
		barUI[0].GetComponent<Animator>().Play("Exit");
		yield return new WaitForSeconds(1);
		barUI[0].SetActive(false);
		barUI[1].SetActive(true);
		barUI[1].GetComponent<Animator>().Play("Enter");
		yield return new WaitForSeconds(0.1f);
		levelPurchasePop.SetActive(true);
		yield return new WaitForSeconds(4);
		levelPurchasePop.SetActive(false);
		}
	// -------
	public void BuyBeach()
		{
		if(PlayerPrefs.GetInt("_Coins") >= levelPrices[2])
			{
			SongLvlSel.instance.buttonSounds.clip = purchaseSound;
			SongLvlSel.instance.buttonSounds.Play();
			PlayerPrefs.SetString("BeachBuy", "true");
			int currCoins = PlayerPrefs.GetInt("_Coins");
			currCoins -= levelPrices[2];
			PlayerPrefs.SetInt("_Coins", currCoins);
			SongLvlSel.instance.UpdateCoins();
			StartCoroutine("BeachLockedClose");
			}
		else
			{
			lockPopupLevel.GetComponent<PopupOpener>().OpenPopup();
			DisableLevelSelect();
			}
		}
	public IEnumerator BeachLockedClose()
		{
		beachUI[0].GetComponent<Animator>().Play("Exit");
		yield return new WaitForSeconds(1);
		beachUI[0].SetActive(false);
		beachUI[1].SetActive(true);
		beachUI[1].GetComponent<Animator>().Play("Enter");
		yield return new WaitForSeconds(0.1f);
		levelPurchasePop.SetActive(true);
		yield return new WaitForSeconds(4);
		levelPurchasePop.SetActive(false);
		}
		// -------
	public void BuyClassRoom()
		{
		if(PlayerPrefs.GetInt("_Coins") >= levelPrices[3])
			{
			SongLvlSel.instance.buttonSounds.clip = purchaseSound;
			SongLvlSel.instance.buttonSounds.Play();
			PlayerPrefs.SetString("ClassBuy", "true");
			int currCoins = PlayerPrefs.GetInt("_Coins");
			currCoins -= levelPrices[3];
			PlayerPrefs.SetInt("_Coins", currCoins);
			SongLvlSel.instance.UpdateCoins();
			StartCoroutine("ClassroomLockedClose");
			}
		else
			{
			lockPopupLevel.GetComponent<PopupOpener>().OpenPopup();
			DisableLevelSelect();
			}
		}
	public IEnumerator ClassroomLockedClose()
		{
		classRoomUI[0].GetComponent<Animator>().Play("Exit");
		yield return new WaitForSeconds(1);
		classRoomUI[0].SetActive(false);
		classRoomUI[1].SetActive(true);
		classRoomUI[1].GetComponent<Animator>().Play("Enter");
		yield return new WaitForSeconds(0.1f);
		levelPurchasePop.SetActive(true);
		yield return new WaitForSeconds(4);
		levelPurchasePop.SetActive(false);
		}
		// ----
	public void BuyStreets()
		{
		if(PlayerPrefs.GetInt("_Coins") >= levelPrices[4])
			{
			SongLvlSel.instance.buttonSounds.clip = purchaseSound;
			SongLvlSel.instance.buttonSounds.Play();
			PlayerPrefs.SetString("StreetsBuy", "true");
			int currCoins = PlayerPrefs.GetInt("_Coins");
			currCoins -= levelPrices[4];
			PlayerPrefs.SetInt("_Coins", currCoins);
			SongLvlSel.instance.UpdateCoins();
			StartCoroutine("StreetsLockedClose");
			}
		else
			{
			lockPopupLevel.GetComponent<PopupOpener>().OpenPopup();
			DisableLevelSelect();
			}
		}
	public IEnumerator StreetsLockedClose()
		{
		streetsUI[0].GetComponent<Animator>().Play("Exit");
		yield return new WaitForSeconds(1);
		streetsUI[0].SetActive(false);
		streetsUI[1].SetActive(true);
		streetsUI[1].GetComponent<Animator>().Play("Enter");
		yield return new WaitForSeconds(0.1f);
		levelPurchasePop.SetActive(true);
		yield return new WaitForSeconds(4);
		levelPurchasePop.SetActive(false);
		}
		// ----
	public void BuyDowntown()
		{
		if(PlayerPrefs.GetInt("_Coins") >= levelPrices[5])
			{
			SongLvlSel.instance.buttonSounds.clip = purchaseSound;
			SongLvlSel.instance.buttonSounds.Play();
			PlayerPrefs.SetString("DowntownBuy", "true");
			int currCoins = PlayerPrefs.GetInt("_Coins");
			currCoins -= levelPrices[5];
			PlayerPrefs.SetInt("_Coins", currCoins);
			SongLvlSel.instance.UpdateCoins();
			StartCoroutine("DowntownLockedClose");
			}
		else
			{
			lockPopupLevel.GetComponent<PopupOpener>().OpenPopup();
			DisableLevelSelect();
			}
		}
	public IEnumerator DowntownLockedClose()
		{
		downTownUI[0].GetComponent<Animator>().Play("Exit");
		yield return new WaitForSeconds(1);
		downTownUI[0].SetActive(false);
		downTownUI[1].SetActive(true);
		downTownUI[1].GetComponent<Animator>().Play("Enter");
		yield return new WaitForSeconds(0.1f);
		levelPurchasePop.SetActive(true);
		yield return new WaitForSeconds(4);
		levelPurchasePop.SetActive(false);
		}
	// --- Menu Disable/Enable ---
	public void DisableCharSelect()
		{
		for(int i = 0; i < charSelectBut.Length; i++)
			{
			charSelectBut[i].GetComponent<UIButton>().enabled = false;
			}
		charSelArrow.GetComponent<UIButton>().enabled = false;
		}
	public void EnableCharSelect()
		{
		for(int i = 0; i < charSelectBut.Length; i++)
			{
			charSelectBut[i].GetComponent<UIButton>().enabled = true;
			}
		charSelArrow.GetComponent<UIButton>().enabled = true;
		}
	/// <summary>
	/// Turns off the button of whichever half of each Eri pair is active, plus the level arrow and
	/// sweater button; outfit colliders are not touched here.
	/// </summary>
	public void DisableEriOutfitsSelect()
		{
		// Only one half of a pair is handled: if the buy object is active, the bought object's
		// button is skipped, and if neither is active, nothing changes.
		if(eriStudentOutfitUI[0].active)
			{
			eriStudentOutfitUI[0].GetComponent<UIButton>().enabled = false;
			}
		else if(eriStudentOutfitUI[1].active)
			{
			eriStudentOutfitUI[1].GetComponent<UIButton>().enabled = false;
			}
		
		if(eriBikiniOutfitUI[0].active)
			{
			eriBikiniOutfitUI[0].GetComponent<UIButton>().enabled = false;
			}
		else if(eriBikiniOutfitUI[1].active)
			{
			eriBikiniOutfitUI[1].GetComponent<UIButton>().enabled = false;
			}

		if(eriPajamaOutfitUI[0].active)
			{
			eriPajamaOutfitUI[0].GetComponent<UIButton>().enabled = false;
			}
		else if(eriPajamaOutfitUI[1].active)
			{
			eriPajamaOutfitUI[1].GetComponent<UIButton>().enabled = false;
			}
		eriLvlArrow.GetComponent<UIButton>().enabled = false;
		eriSweaterOutfitUI.GetComponent<UIButton>().enabled = false;
		}
	/// <summary>
	/// Besides restoring the buttons the Disable method turned off, this also switches Eri's outfit
	/// colliders back on, undoing what the failed-purchase branches did.
	/// </summary>
	public void EnableEriOutfitsSelect()
		{
		if(eriStudentOutfitUI[0].active)
			{
			eriStudentOutfitUI[0].GetComponent<UIButton>().enabled = true;
			}
		else if(eriStudentOutfitUI[1].active)
			{
			eriStudentOutfitUI[1].GetComponent<UIButton>().enabled = true;
			}
		
		if(eriBikiniOutfitUI[0].active)
			{
			eriBikiniOutfitUI[0].GetComponent<UIButton>().enabled = true;
			}
		else if(eriBikiniOutfitUI[1].active)
			{
			eriBikiniOutfitUI[1].GetComponent<UIButton>().enabled = true;
			}

		if(eriPajamaOutfitUI[0].active)
			{
			eriPajamaOutfitUI[0].GetComponent<UIButton>().enabled = true;
			}
		else if(eriPajamaOutfitUI[1].active)
			{
			eriPajamaOutfitUI[1].GetComponent<UIButton>().enabled = true;
			}

		// The collider restore lives only in the Enable methods, so calling
		// DisableEriOutfitsSelect alone never blocks those colliders.
		for(int i = 0; i <SongLvlSel.instance.eriOutfits.Length; i++)
			{
			SongLvlSel.instance.eriOutfits[i].GetComponent<BoxCollider>().enabled = true;
			}
		eriLvlArrow.GetComponent<UIButton>().enabled = true;
		eriSweaterOutfitUI.GetComponent<UIButton>().enabled = true;
		}
	/// <summary>
	/// Same pattern as the Eri version, over the Student2 and Bikini pairs, the Akane level arrow
	/// and the base student button.
	/// </summary>
	public void DisableAkaneOutfitsSelect()
		{
		if(akaneStudent2OutfitUI[0].active)
			{
			akaneStudent2OutfitUI[0].GetComponent<UIButton>().enabled = false;
			}
		else if(akaneStudent2OutfitUI[1].active)
			{
			akaneStudent2OutfitUI[1].GetComponent<UIButton>().enabled = false;
			}
		
		if(akaneBikiniOutfitUI[0].active)
			{
			akaneBikiniOutfitUI[0].GetComponent<UIButton>().enabled = false;
			}
		else if(akaneBikiniOutfitUI[1].active)
			{
			akaneBikiniOutfitUI[1].GetComponent<UIButton>().enabled = false;
			}
			
		akaneLvlArrow.GetComponent<UIButton>().enabled = false;
		akaneStudentOutfitUI.GetComponent<UIButton>().enabled = false;
		}
	/// <summary>
	/// Restores the Akane buttons and also turns Akane's outfit colliders back on.
	/// </summary>
	public void EnableAkaneOutfitsSelect()
		{
		if(akaneStudent2OutfitUI[0].active)
			{
			akaneStudent2OutfitUI[0].GetComponent<UIButton>().enabled = true;
			}
		else if(akaneStudent2OutfitUI[1].active)
			{
			akaneStudent2OutfitUI[1].GetComponent<UIButton>().enabled = true;
			}
		
		if(akaneBikiniOutfitUI[0].active)
			{
			akaneBikiniOutfitUI[0].GetComponent<UIButton>().enabled = true;
			}
		else if(akaneBikiniOutfitUI[1].active)
			{
			akaneBikiniOutfitUI[1].GetComponent<UIButton>().enabled = true;
			}

		for(int i = 0; i <SongLvlSel.instance.akaneOutfits.Length; i++)
			{
			SongLvlSel.instance.akaneOutfits[i].GetComponent<BoxCollider>().enabled = true;
			}
		akaneLvlArrow.GetComponent<UIButton>().enabled = true;
		akaneStudentOutfitUI.GetComponent<UIButton>().enabled = true;
		}
	/// <summary>
	/// Handles only the Bikini pair, the Sensei level arrow and the basic outfit button.
	/// </summary>
	public void DisableSenseiOutfitsSelect()
		{
		if(senseiBikiniOutfitUI[0].active)
			{
			senseiBikiniOutfitUI[0].GetComponent<UIButton>().enabled = false;
			}
		else if(senseiBikiniOutfitUI[1].active)
			{
			senseiBikiniOutfitUI[1].GetComponent<UIButton>().enabled = false;
			}
			
		senseiLvlArrow.GetComponent<UIButton>().enabled = false;
		senseiBasicOutfitUI.GetComponent<UIButton>().enabled = false;
		}
	/// <summary>
	/// Restores the Sensei buttons and turns Sensei's outfit colliders back on.
	/// </summary>
	public void EnableSenseiOutfitsSelect()
		{
		if(senseiBikiniOutfitUI[0].active)
			{
			senseiBikiniOutfitUI[0].GetComponent<UIButton>().enabled = true;
			}
		else if(senseiBikiniOutfitUI[1].active)
			{
			senseiBikiniOutfitUI[1].GetComponent<UIButton>().enabled = true;
			}

		for(int i = 0; i <SongLvlSel.instance.senseiOutfits.Length; i++)
			{
			SongLvlSel.instance.senseiOutfits[i].GetComponent<BoxCollider>().enabled = true;
			}
		senseiLvlArrow.GetComponent<UIButton>().enabled = true;
		senseiBasicOutfitUI.GetComponent<UIButton>().enabled = true;
		}
	/// <summary>
	/// Handles the Chest and Full pairs, the Sakura level arrow and the skirt button.
	/// </summary>
	public void DisableSakuraOutfitsSelect()
		{
		if(sakuraChestOutfitUI[0].active)
			{
			sakuraChestOutfitUI[0].GetComponent<UIButton>().enabled = false;
			}
		else if(sakuraChestOutfitUI[1].active)
			{
			sakuraChestOutfitUI[1].GetComponent<UIButton>().enabled = false;
			}
		if(sakuraFullOutfitUI[0].active)
			{
			sakuraFullOutfitUI[0].GetComponent<UIButton>().enabled = false;
			}
		else if(sakuraFullOutfitUI[1].active)
			{
			sakuraFullOutfitUI[1].GetComponent<UIButton>().enabled = false;
			}
			
		sakuraLvlArrow.GetComponent<UIButton>().enabled = false;
		sakuraSkirtOutfitUI.GetComponent<UIButton>().enabled = false;
		}
	/// <summary>
	/// Restores the Sakura buttons and turns Sakura's outfit colliders back on.
	/// </summary>
	public void EnableSakuraOutfitsSelect()
		{
		if(sakuraChestOutfitUI[0].active)
			{
			sakuraChestOutfitUI[0].GetComponent<UIButton>().enabled = true;
			}
		else if(sakuraChestOutfitUI[1].active)
			{
			sakuraChestOutfitUI[1].GetComponent<UIButton>().enabled = true;
			}
		
		if(sakuraFullOutfitUI[0].active)
			{
			sakuraFullOutfitUI[0].GetComponent<UIButton>().enabled = true;
			}
		else if(sakuraFullOutfitUI[1].active)
			{
			sakuraFullOutfitUI[1].GetComponent<UIButton>().enabled = true;
			}
		
		for(int i = 0; i <SongLvlSel.instance.sakuraOutfits.Length; i++)
			{
			SongLvlSel.instance.sakuraOutfits[i].GetComponent<BoxCollider>().enabled = true;
			}
		sakuraLvlArrow.GetComponent<UIButton>().enabled = true;
		sakuraSkirtOutfitUI.GetComponent<UIButton>().enabled = true;
		}
	/// <summary>
	/// Goes through BoxCollider instead of UIButton and turns off both halves of every level pair,
	/// whether active or not.
	/// </summary>
	public void DisableLevelSelect()
		{
		for(int i = 0; i < nightClubUI.Length; i++)
			{
			nightClubUI[i].GetComponent<BoxCollider>().enabled = false;
			}
		for(int i = 0; i < barUI.Length; i++)
			{
			barUI[i].GetComponent<BoxCollider>().enabled = false;
			}
		for(int i = 0; i < beachUI.Length; i++)
			{
			beachUI[i].GetComponent<BoxCollider>().enabled = false;
			}
		for(int i = 0; i < classRoomUI.Length; i++)
			{
			classRoomUI[i].GetComponent<BoxCollider>().enabled = false;
			}
		for(int i = 0; i < streetsUI.Length; i++)
			{
			streetsUI[i].GetComponent<BoxCollider>().enabled = false;
			}
		for(int i = 0; i < downTownUI.Length; i++)
			{
			downTownUI[i].GetComponent<BoxCollider>().enabled = false;
			}
		// The back arrow is locked as well, so the level screen cannot be left while the popup is
		// open.
		levelBackArrow.GetComponent<BoxCollider>().enabled = false;
		}
	/// <summary>
	/// Exact inverse of DisableLevelSelect.
	/// </summary>
	public void EnableLevelSelect()
		{
		for(int i = 0; i < nightClubUI.Length; i++)
			{
			nightClubUI[i].GetComponent<BoxCollider>().enabled = true;
			}
		for(int i = 0; i < barUI.Length; i++)
			{
			barUI[i].GetComponent<BoxCollider>().enabled = true;
			}
		for(int i = 0; i < beachUI.Length; i++)
			{
			beachUI[i].GetComponent<BoxCollider>().enabled = true;
			}
		for(int i = 0; i < classRoomUI.Length; i++)
			{
			classRoomUI[i].GetComponent<BoxCollider>().enabled = true;
			}
		for(int i = 0; i < streetsUI.Length; i++)
			{
			streetsUI[i].GetComponent<BoxCollider>().enabled = true;
			}
		for(int i = 0; i < downTownUI.Length; i++)
			{
			downTownUI[i].GetComponent<BoxCollider>().enabled = true;
			}
		levelBackArrow.GetComponent<BoxCollider>().enabled = true;
		}
	/// <summary>
	/// Marks all 17 items as bought: 3 characters, 8 outfits and 6 levels; the coin balance is not
	/// changed.
	/// </summary>
	public void UnlockEverything()
		// Unlocks everything
		{
		PlayerPrefs.SetString("AkaneBuy", "true");
		PlayerPrefs.SetString("SenseiBuy", "true");
		PlayerPrefs.SetString("SakuraBuy", "true");

		PlayerPrefs.SetString("EriStudent", "true");
		PlayerPrefs.SetString("EriBikini", "true");
		PlayerPrefs.SetString("EriPajama", "true");

		PlayerPrefs.SetString("SenseiBikini", "true");

		PlayerPrefs.SetString("AkaneStudent2", "true");
		PlayerPrefs.SetString("AkaneBikini", "true");

		PlayerPrefs.SetString("SakuraChest", "true");
		PlayerPrefs.SetString("SakuraFull", "true");
		
		PlayerPrefs.SetString("ClassBuy", "true");
		PlayerPrefs.SetString("BeachBuy", "true");
		PlayerPrefs.SetString("BarBuy", "true");
		PlayerPrefs.SetString("NightClubBuy", "true");
		PlayerPrefs.SetString("DowntownBuy", "true");
		PlayerPrefs.SetString("StreetsBuy", "true");

		// Without this sync, the screen would keep showing buy objects until the next Start or
		// check.
		CheckAllPurchases(); //Check them all.
		}

	/// <summary>
	/// Empties the balance and refreshes the display, so every priced purchase then takes the
	/// failure branch unless its price is 0 or less.
	/// </summary>
	public void CoinTest()
		{
		PlayerPrefs.SetInt("_Coins", 0);
		SongLvlSel.instance.UpdateCoins();
		}
	}
