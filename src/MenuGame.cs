/*
 * Runs the main menu scene. On start it finds the shared GameData, Player and GameOptions objects,
 * hooks the drag and centring events of the game-mode carousel, and opens the screen chosen by
 * data.StartLoadID. Each screen method turns on one panel, turns off the others, fills that
 * panel's labels from player and options, and shows or hides the banner ad. The versus, level and
 * endless paths write their choices into GameData fields (OpenModeIndex, OpenMapIndex, loadMode,
 * shapemap, mapSpike, listimpediment, Player1, Player2) and then fade to the "Gameplay" scene.
 * Gold is earned through a five-step daily reward and spent on game modes and boosters, and
 * player.SavePlayerData stores each change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

/// <summary>
/// The public GameObject fields are panel roots set in the inspector. Every UI element below them
/// is reached through fixed GetChild index paths, so reordering children in the prefabs changes
/// which label or collider each method touches.
/// </summary>
public class MenuGame : MonoBehaviour {

	public GoogleAnalyticsV3 googleanalytics;
	public GameObject StartMenu ;
	public GameObject GameModeChooser ;
	public GameObject LevelChooser ;
	public GameObject OnePlayerSelect ;
	public GameObject OptionsSelect ;
	public GameObject BoosterSelect ;
	public GameObject ExitSelect ;
	public GameObject DailyReward;
	public GameObject TwoPlayersVersus;
	
	
	/// <summary>
	/// scrView is the carousel scroll view. centerChild sits on its first child, which is also the
	/// grid that LoadGameMode fills with mode items, so child i of centerChild.transform is the
	/// item for mode i.
	/// </summary>
	private GameObject scrView ;
	private UICenterOnChild centerChild;
	
	private GameData data;
	private Player player ;
	private GameOptions options ;
	
	public GameObject GameModeItem ;
	public GameObject LevelItem ;
	
	/// <summary>
	/// Opened by callshopcoins and never closed by this class.
	/// </summary>
	public GameObject PanelShopCoins ;
	
	/// <summary>
	/// Sprites for mode items, indexed in the order of the cases in LoadGameMode: Classic 0 through
	/// Boxing 12.
	/// </summary>
	public Sprite[] spr;
	
	/// <summary>
	/// The locked mode item waiting for purchase confirmation. callLevelChooser sets it and
	/// ConfirmBuy reads it.
	/// </summary>
	private GameModeItem choosingMode ;
	
	/// <summary>
	/// Gold for each daily reward step, indexed by step minus one, so step 1 pays 100 and step 5
	/// pays 2000. CheckLoadReward keeps the step in 1..5, which keeps the index inside the array.
	/// </summary>
	private long[] REWARD = new long[]{100,250,500,1000,2000};
	/// <summary>
	/// Booster prices in gold. The buy methods check and subtract them, and showCost displays them.
	/// </summary>
	private const long HEALTH = 500 ;
	private const long STRENGTH = 500 ;
	private const long DEADLY = 1000 ;
	private const long SHIELD = 500 ;
	private const long WEAPON = 500 ;
	
	/// <summary>
	/// Versus fighters edited by the Up/Down handlers. SetLabelTwo fills them and LoadVersus copies
	/// them into GameData.
	/// </summary>
	private StickManDesc player1 ;
	private StickManDesc player2 ;
	
	/// <summary>
	/// Versus arena index, matching ArenaNameDes order: 0 rectangle, 1 polygons, 2 circle, 3
	/// boxing.
	/// </summary>
	private int mapType ;
	/// <summary>
	/// Index into the trap list of the current arena (TrapDesRectangle, TrapDesPolygons or
	/// TrapDesCircle). SetLabelTwo converts data.mapSpike and data.listimpediment into this index,
	/// and LoadVersus converts it back.
	/// </summary>
	private int impediment ;
	
	/// <summary>
	/// These strings are keys into modelplugin.Share.languagemode.languages, not display text.
	/// Costume and weapon lists are read at value plus one, because -1 is the lowest value, so
	/// costume -1 reads the first key and weapon -1 reads "None:".
	/// </summary>
	string[] CostumeNameDes = new string[]{"Simple:","Angry:","pumpkin:","baseball:","cap:","Pilot cap:","rickman:","santa:","caption:","deadpool:","hulk:","iron:","spider:"};
	string[] WeaponNameDes = new string[]{"None:","Stick:","Pistol:","Sword:","Baton:","Dagger:","Boxing:","Axe:","Hammer:","Nunchunks:","Axe2:","Scythe:","Wrench:"};
	string[] ArenaNameDes = new string[]{"Rectangle:","Polygons:","Circle:","Boxing:"};
	string[] TrapDesRectangle = new string[]{"None:","SideSpikes:","TopBotSpikes:","FullSpikes:","Stone:","SideSawblade:","TopSawblade:","FullSawblade:","SideGroupSprings:","TopGroupSprings:","FullGroupSprings:"};
	string[] TrapDesCircle = new string[]{"None:","Stone:"};
	string[] TrapDesPolygons = new string[]{"None:","SideSpikes:","TopBotSpikes:","FullSpikes:","Stone:","SideSawblade:","TopSawblade:","LeftRightSawblade:","FullSawblade:","SideGroupSprings:","TopGroupSprings:","LeftRightGroupSprings:","FullGroupSprings:"};
	/// <summary>
	/// Shown directly without translation, indexed by options.getlanguage().
	/// </summary>
	string[] LaguageLabel = new string[]{"English","Japanese","Korean","Russian","Vietnamese"};
	
	
	
	
	
	// Use this for initialization
	void Start () {
		// All three objects must already exist in the scene. FindObjectOfType returns null when
		// none is found, and every screen method dereferences these fields.
		data = FindObjectOfType<GameData>();
		player = FindObjectOfType<Player>();
		options = FindObjectOfType<GameOptions>();
		scrView = GameModeChooser.transform.GetChild(0).gameObject;
		
		// The three handlers work as a cycle. Starting a drag turns centring off, releasing turns
		// it on and snaps to the enlarged item, and the end of the spring turns it off again, so
		// centring only runs right after a drag.
		scrView.GetComponent<UIScrollView> ().onDragStarted += StartDrag ;
		scrView.GetComponent<UIScrollView> ().onDragFinished += DoneDrag ;
		centerChild = scrView.transform.GetChild(0).GetComponent<UICenterOnChild>();

		centerChild.onFinished += DoneSpring ;


		// StartLoadID picks the first screen. SwitchScreenByID then resets it to 0, so the next
		// time the menu loads it opens on the start menu unless another scene sets it again.
		SwitchScreenByID(data.StartLoadID);
    }
	private void SwitchScreenByID(int id )
	{
		// The values are 0 for the start menu, 1 for the level list of data.OpenModeIndex, 2 for
		// the one-player screen and 3 for the versus screen. Any other value changes no panel but
		// still resets StartLoadID.
		switch(id)
		{
		case 0 :
			callStartMenu();
			break;
		case 1:
			callLevelChooserFromID(data.OpenModeIndex);
			break;
		case 2 :
			OnePlayer();
			break;
		case 3 :
			TwoPlayers();
			break;
		}
		data.StartLoadID = 0 ;
	}
	
	
	/// <summary>
	/// Checks the daily reward before writing gold, so the popup appears over a start menu that
	/// already shows the player's current gold.
	/// </summary>
	private void callStartMenu()
	{
		StartMenu.SetActive (true);
		GameModeChooser.SetActive (false);
		LevelChooser.SetActive (false);
		OnePlayerSelect.SetActive (false);
		OptionsSelect.SetActive (false);
		BoosterSelect.SetActive (false);
		ExitSelect.SetActive (false);
		TwoPlayersVersus.SetActive (false);
		CheckLoadReward ();
		StartMenu.transform.GetChild (3).GetChild (2).GetChild (0).GetChild (0).GetComponent<UILabel> ().text = player.gold.ToString ();
		googleanalytics.LogScreen ("Start Menu");
		ShowAdmob.Instance.showBanner();
	}
	
	/// <summary>
	/// Shows the one-player panel. SetLabel fills its gold, last-level and best-score labels.
	/// </summary>
	private void OnePlayer()
	{
        StartMenu.SetActive (false);
		GameModeChooser.SetActive (false);
		LevelChooser.SetActive (false);
		OnePlayerSelect.SetActive (true);
		OptionsSelect.SetActive (false);
		BoosterSelect.SetActive (false);
		ExitSelect.SetActive (false);
		SetLabel ();
        ShowAdmob.Instance.showBanner();
    }
	
	/// <summary>
	/// SetLabelTwo rebuilds fighter and arena state before the panel shows it. The banner is hidden
	/// on this screen.
	/// </summary>
	private void TwoPlayers()
	{
        StartMenu.SetActive(false);
		GameModeChooser.SetActive (false);
		LevelChooser.SetActive (false);
		OnePlayerSelect.SetActive (false);
		TwoPlayersVersus.SetActive(true);
		OptionsSelect.SetActive (false);
		BoosterSelect.SetActive (false);
		ExitSelect.SetActive (false);
		SetLabelTwo ();


		ShowAdmob.Instance.hideBanner();
	}
	
	/// <summary>
	/// showOption both redraws every toggle and records the current settings that callresetoptions
	/// later restores.
	/// </summary>
	private void Options()
	{
		StartMenu.SetActive (false);
		GameModeChooser.SetActive (false);
		LevelChooser.SetActive (false);
		OnePlayerSelect.SetActive (false);
		OptionsSelect.SetActive (true);
		BoosterSelect.SetActive (false);
		ExitSelect.SetActive (false);
		showOption ();
		ShowAdmob.Instance.hideBanner();
		googleanalytics.LogScreen ("Options");
	}
	
	/// <summary>
	/// Gift and UnityAds make the same AdManager call. Gift also logs a screen view.
	/// </summary>
	public void Gift()
	{

        AdManager.Instance.ShowAd(string.Empty);
		googleanalytics.LogScreen ("Gift");
	}
	
	private void Booster()
	{
        
        StartMenu.SetActive (false);
		GameModeChooser.SetActive (false);
		LevelChooser.SetActive (false);
		OnePlayerSelect.SetActive (false);
		OptionsSelect.SetActive (false);
		BoosterSelect.SetActive (true);
		ExitSelect.SetActive (false);
		ShowBoosterPanel ();
		ShowAdmob.Instance.hideBanner();
		googleanalytics.LogScreen ("Booster");
	}

    private void MoreGames() {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Games");
    }
    



    /// <summary>
    /// Only opens the confirmation panel. confirmExit quits the application and cancelExit hides
    /// the panel again.
    /// </summary>
    private void Exit()
	{

        ExitSelect.SetActive(true);
	}
	
	private void Rate()
	{
		
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.arenagame");
	}
	
	private void UnityAds()
	{
        AdManager.Instance.ShowAd(string.Empty);
		
	}
	
	private void Replay()
	{
		Everyplay.Show();
	}
	
	
	/// <summary>
	/// The mode carousel is rebuilt from GameData by LoadGameMode every time this screen opens.
	/// </summary>
	private void callGameModeChooser()
	{
		StartMenu.SetActive (false);
		GameModeChooser.SetActive (true);
		LevelChooser.SetActive (false);
		OnePlayerSelect.SetActive (false);
		OptionsSelect.SetActive (false);
		BoosterSelect.SetActive (false);
		ExitSelect.SetActive (false);

		LoadGameMode();
		ShowAdmob.Instance.showBanner();
	}
	
	/// <summary>
	/// A nonzero item state takes the purchase path. If gold covers the price, the item is kept in
	/// choosingMode and the buy popup opens. With too little gold the click does nothing. State 0
	/// opens that mode's level list.
	/// </summary>
	private void callLevelChooser(GameObject clickedItem )
	{
		if(clickedItem.GetComponent <GameModeItem> ().state != 0)
		{
			if(player.gold >= clickedItem.GetComponent <GameModeItem> ().price)
			{
				choosingMode = clickedItem.GetComponent <GameModeItem> ();
                GameModeChooser.transform.GetChild(1).GetChild(0).gameObject.SetActive(true);
            }
        }
        else
		{
			StartMenu.SetActive (false);
			GameModeChooser.SetActive (false);
			LevelChooser.SetActive (true);
			OnePlayerSelect.SetActive (false);
			OptionsSelect.SetActive (false);
			BoosterSelect.SetActive (false);
			ExitSelect.SetActive (false);
			LoadLevels(clickedItem.GetComponent <GameModeItem >().index) ;
			ShowAdmob.Instance.showBanner();
		}
		
		
	}
	
	/// <summary>
	/// Used when the menu loads with StartLoadID 1, so it goes straight to the level list and skips
	/// the carousel click.
	/// </summary>
	private void callLevelChooserFromID(int index )
	{
		StartMenu.SetActive (false);

		ShowAdmob.Instance.showBanner();
		GameModeChooser.SetActive (false);
		LevelChooser.SetActive (true);
		OnePlayerSelect.SetActive (false);
		OptionsSelect.SetActive (false);
		BoosterSelect.SetActive (false);
		ExitSelect.SetActive (false);
		LoadLevels(index) ;
	}
	
	
	
	/// <summary>
	/// Shows gold and, if any progress is recorded, the mode and level of the last mapStar entry.
	/// Entries are colon-separated, and fields 3 and 4 are parsed as zero-based mode and map
	/// indices. For example, fields "2" and "4" give the label of mode 2 followed by the translated
	/// "LEVEL " and 5. The local variable data hides the field, so the field is reached as
	/// this.data.
	/// </summary>
	private void SetLabel()
	{
		UILabel levelLabel = OnePlayerSelect.transform.GetChild (0).GetChild (0).GetComponent <UILabel >() ;
		UILabel topScore = OnePlayerSelect.transform.GetChild (2).GetChild (0).GetComponent <UILabel >() ;
		
		OnePlayerSelect.transform.GetChild (7).GetChild (0).GetComponent <UILabel >().text =player.gold.ToString ();
		
		// With an empty mapStar list, both labels keep whatever text they already had.
		if(player.mapStar.Count > 0 )
		{
			string data = player.mapStar[player.mapStar.Count - 1 ] ;
			int modeIndex = int.Parse (data.Split (':')[3]);
			int mapIndex = int.Parse (data.Split (':')[4]);
			this.data.GameMode[modeIndex].SetGameMode(modeIndex, this.options);
			// SetGameMode runs first so modeName is filled in before it is read.
			levelLabel.text = this.data.GameMode[modeIndex].modeName + " " + modelplugin.Share.languagemode.languages["LEVEL "].getLanguage(options.getlanguage()) + (mapIndex + 1) ;
			topScore.text ="("+ modelplugin.Share.languagemode.languages["Best:"].getLanguage(options.getlanguage()) + " " + player.BestEndless +")";
		}
		
	}
	
	
	/// <summary>
	/// Resumes the mode and map of the last mapStar entry, parsed the same way as in SetLabel. With
	/// no entries it starts mode 0, map 0.
	/// </summary>
	private void ClickContinue()
	{
		if(player.mapStar.Count == 0 )
		{
			LoadGamePlay(0,0) ;
		}
		else
		{
			string data = player.mapStar[player.mapStar.Count - 1 ];
			int modeIndex = int.Parse (data.Split (':')[3]);
			int mapIndex = int.Parse (data.Split (':')[4]);
			LoadGamePlay(modeIndex,mapIndex);
		}
	}
	
	private void CickSelectLevel()
	{
		callGameModeChooser();
	}
	
	private void ClickEndless()
	{
		LoadEndless () ;
	}
	
	/// <summary>
	/// Rebuilds versus state. Fighters come from GameData when both are set, otherwise two default
	/// fighters are created. The stored arena and trap settings are then converted back into
	/// mapType and impediment, the reverse of LoadVersus.
	/// </summary>
	private void SetLabelTwo()
	{
		// If either stored fighter is null, both are replaced, so the two fighters always come
		// from the same source.
		if (data.Player1 == null || data.Player2 == null) {
			player1 = new StickManDesc(0,"PLAYER 1",1,-1,100,-1,0,new Vector2(-25,-7),-1,-1,0, string.Empty, false);
			player2 = new StickManDesc (0, "PLAYER 2", 1, -1, 100, -1, 0, new Vector2(25,-5),-1,-1,0, string.Empty, false);
		} else {
			player1 = data.Player1;
			player2 = data.Player2;
		}
		
		// A stored boxing mode takes priority over shapemap. Otherwise shapemap 2 gives polygons
		// (1), shapemap 1 gives circle (2), and any other value gives rectangle (0).
		if (data.VersusMapMode == GameModes.Mode.Boxing)
		{
			mapType = 3;
		}
		else
		{
			if(data.shapemap == 2)
			{
				mapType = 1; 
			}
			else if (data.shapemap == 1)
			{
				mapType = 2 ;
			}
			else
			{
				mapType = 0 ;
			}
			
			// Polygons: mapSpike 1..3 passes through as impediment 1..3. A first list entry then
			// overrides it: 0 gives 4, and any value n of at least 1 gives n+4. For example,
			// list[0] = 3 gives 7, which LoadVersus turns back into 7 - 4 = 3.
			if(mapType == 1)
			{
				if(data.mapSpike >= 1 && data.mapSpike <= 3)
				{
					impediment = data.mapSpike ;
				}
				if(data.listimpediment.Count >0)
				{
					if(data.listimpediment[0] == 0)
					{
						impediment = 4 ;
					}
					else if(data.listimpediment[0]+4 >= 5)
					{
						impediment = data.listimpediment[0]+4 ;
					}
				}
			}
			else if(mapType == 2)
			{
				// The circle arena has only one trap, so list[0] = 0 selects it (1) and anything
				// else selects none (0).
				if(data.listimpediment.Count >0 && data.listimpediment[0] == 0)
				{
					impediment = 1 ;
				}
				else
				{
					impediment =0 ;
				}
			}
			else 
			{
				// Rectangle: spikes 1..3 pass through. List values 0, 1 and 2 give 4, 5 and 6,
				// value 8 gives 10, and any other value n of 3 or more gives n+3, so 4, 5 and 6
				// give 7, 8 and 9. This matches the table LoadVersus writes.
				if(data.mapSpike >= 1 && data.mapSpike <= 3)
				{
					impediment = data.mapSpike ;
				}
				if(data.listimpediment.Count >0)
				{
					if(data.listimpediment[0] == 0)
					{
						impediment = 4 ;
					}
					else if(data.listimpediment[0] == 1 || data.listimpediment[0] == 2)
					{
						impediment = data.listimpediment[0]+4 ;
					}
					else if(data.listimpediment[0] == 8)
					{
						impediment = 10 ;
					}
					else if(data.listimpediment[0]+3 >= 5)
					{
						impediment = data.listimpediment[0]+3 ;
					}
				}
			}
		}
		// Only the START button text is set here. All the slider labels are drawn by RefreshData.
		TwoPlayersVersus.transform.GetChild (0).GetChild (9).GetChild (0).GetComponent <UILabel >().text = modelplugin.Share.languagemode.languages["START"].getLanguage(options.getlanguage());
		RefreshData ();
	}
	private void ClickContinueTwo()
	{
		
	}
	private void CickSelectLevelTwo()
	{
		
	}
	
	private void ClickEndlessTwo()
	{
		
	}
	
	/// <summary>
	/// Redraws every versus slider from player1, player2, mapType and impediment. Each Up/Down
	/// handler changes one value and then calls this method. Under the panel's first child,
	/// children 0-2 are player 1's costume and hands, 3-5 are player 2's, 6 is the arena and 7 is
	/// the traps.
	/// </summary>
	private void RefreshData()
	{
		
		Transform stickManLbl1 = TwoPlayersVersus.transform.GetChild (0).GetChild (0).transform.GetChild (0);
		Transform leftWeaponLbl1 = TwoPlayersVersus.transform.GetChild (0).GetChild (1).transform.GetChild (0) ;
		Transform rightWeaponLbl1 = TwoPlayersVersus.transform.GetChild (0).GetChild (2).transform.GetChild (0) ;
		Transform stickManLbl2 = TwoPlayersVersus.transform.GetChild (0).GetChild (3).transform.GetChild (0);
		Transform leftWeaponLbl2 = TwoPlayersVersus.transform.GetChild (0).GetChild (4).transform.GetChild (0) ;
		Transform rightWeaponLbl2 = TwoPlayersVersus.transform.GetChild (0).GetChild (5).transform.GetChild (0) ;
		Transform arenaLbl = TwoPlayersVersus.transform.GetChild (0).GetChild (6).transform.GetChild (0) ;
		Transform trapsLbl = TwoPlayersVersus.transform.GetChild (0).GetChild (7).transform.GetChild (0) ;

		// In boxing, the fighter and trap sliders show fixed text: weapon key 6, costume key 0 and
		// the first polygon trap key. SetSlideData greys all of them out, because for non-arena
		// sliders it returns before comparing values when mapType is 3.
		if (mapType == 3)
		{
			SetSlideData(leftWeaponLbl1 , modelplugin.Share.languagemode.languages[WeaponNameDes[6]].getLanguage(options.getlanguage()), 5 , 10 , false , -1);
			SetSlideData(rightWeaponLbl1 , modelplugin.Share.languagemode.languages[WeaponNameDes[6]].getLanguage(options.getlanguage()) , 5 , 10 , false , -1);
			SetSlideData(leftWeaponLbl2 , modelplugin.Share.languagemode.languages[WeaponNameDes[6]].getLanguage(options.getlanguage()) , 5 , 11 , false , -1);
			SetSlideData(rightWeaponLbl2 , modelplugin.Share.languagemode.languages[WeaponNameDes[6]].getLanguage(options.getlanguage()) , 5 , 11 , false , -1);
			SetSlideData (stickManLbl1, modelplugin.Share.languagemode.languages[CostumeNameDes[0]].getLanguage(options.getlanguage()), -1 , 11 , false , -1);
			SetSlideData (stickManLbl2, modelplugin.Share.languagemode.languages[CostumeNameDes[0]].getLanguage(options.getlanguage()), -1, 11, false , -1);
			SetSlideData(trapsLbl , modelplugin.Share.languagemode.languages[TrapDesPolygons[0]].getLanguage(options.getlanguage()), -1 , TrapDesPolygons.Length-1 , false , 0);
		}
		else
		{
			// Casting the weapon enum to int and adding one indexes WeaponNameDes. The max of 11
			// matches the limit the Up handlers enforce, so the increase control greys out exactly
			// at the last weapon.
			SetSlideData (leftWeaponLbl1, modelplugin.Share.languagemode.languages[WeaponNameDes[(int)player1.leftHand +1]].getLanguage(options.getlanguage()), (int)player1.leftHand, 11, false , -1);
			SetSlideData(rightWeaponLbl1 , modelplugin.Share.languagemode.languages[WeaponNameDes[(int)player1.rightHand+1 ]].getLanguage(options.getlanguage()) , (int)player1.rightHand , 11 , false , -1);
			SetSlideData(leftWeaponLbl2 , modelplugin.Share.languagemode.languages[WeaponNameDes[(int)player2.leftHand + 1]].getLanguage(options.getlanguage()) , (int)player2.leftHand , 11 , false , -1);
			SetSlideData(rightWeaponLbl2 , modelplugin.Share.languagemode.languages[WeaponNameDes[(int)player2.rightHand + 1]].getLanguage(options.getlanguage()) , (int)player2.rightHand , 11 , false , -1);
			SetSlideData(stickManLbl1, modelplugin.Share.languagemode.languages[CostumeNameDes[player1.costume + 1]].getLanguage(options.getlanguage()), player1.costume , 11 , false , -1);
			SetSlideData(stickManLbl2, modelplugin.Share.languagemode.languages[CostumeNameDes[player2.costume + 1]].getLanguage(options.getlanguage()), player2.costume, 11, false , -1);
			// Trap names and the max both come from the current arena's list. The max is the
			// list's last index, so the circle list, with two entries, disables increase once
			// impediment reaches 1.
			if(mapType == 2)
			{
				SetSlideData(trapsLbl , modelplugin.Share.languagemode.languages[TrapDesCircle[impediment]].getLanguage(options.getlanguage()), impediment , TrapDesCircle.Length-1 , false , 0);
			}
			else if(mapType == 1 )
			{
				SetSlideData(trapsLbl , modelplugin.Share.languagemode.languages[TrapDesPolygons[impediment]].getLanguage(options.getlanguage()), impediment , TrapDesPolygons.Length-1 , false , 0);
			}
			else
			{
				SetSlideData(trapsLbl , modelplugin.Share.languagemode.languages[TrapDesRectangle[impediment]].getLanguage(options.getlanguage()), impediment , TrapDesRectangle.Length-1 , false ,0);
			}
		}
		
		
		// The arena slider always covers 0..3 and stays active in boxing, because isArena skips
		// the early return.
		SetSlideData (arenaLbl, modelplugin.Share.languagemode.languages[ArenaNameDes[mapType]].getLanguage(options.getlanguage()), mapType, 3, true , 0);
		
	}
	
	
	
	/// <summary>
	/// Child 0 acts as the increase control and child 1 as the decrease control. Each is greyed and
	/// its collider disabled when value reaches max or minvalue. Fighter sliders pass minvalue -1,
	/// and the trap and arena sliders pass 0.
	/// </summary>
	private void SetSlideData(Transform Slide , string name , int value , int max , bool isArena , int minvalue)
	{
		if (mapType == 3 && !isArena) {
			Slide.GetComponent<UILabel>().text = name ;
			Slide.GetChild (0).GetComponent<UILabel> ().color = Color.grey ;
			Slide.GetChild (0).GetComponent<BoxCollider> ().enabled = false ;
			Slide.GetChild (1).GetComponent<UILabel> ().color = Color.grey ;
			Slide.GetChild (1).GetComponent<BoxCollider> ().enabled = false ;
			return ;
		}else
		{
			Slide.GetComponent<UILabel>().text = name ;
			Slide.GetChild (0).GetComponent<UILabel> ().color = value == max? Color.grey:Color.white ;
			Slide.GetChild (0).GetComponent<BoxCollider> ().enabled = value == max ? false :true ;
			Slide.GetChild (1).GetComponent<UILabel> ().color = value == minvalue ?Color.grey : Color.white ;
			Slide.GetChild (1).GetComponent<BoxCollider> ().enabled = value == minvalue ? false :true ;
		}
		
		
	}
	
	
	/// <summary>
	/// Player 1's costume moves one step at a time within -1..11 but skips 7: down goes from 8 to 6
	/// and up goes from 6 to 8. Player 2's costume handlers step through every value.
	/// </summary>
	private void DownStick1()
	{
		if (player1.costume > -1)
		{
            if (player1.costume == 8)
            {
                player1.costume = player1.costume - 2;
            }
            else
            {
                player1.costume--;
            }
		}

		RefreshData ();
	}
	private void UpStick1()
	{
		if (player1.costume < 11)
		{
            if (player1.costume == 6)
            {
                player1.costume = player1.costume + 2;
            }
            else
            {
                player1.costume++;
            }
        }
		RefreshData ();
	}
	
	/// <summary>
	/// Hands are enum values compared as ints and kept within -1..11, which keeps the plus-one
	/// lookup in the 13-entry WeaponNameDes in range.
	/// </summary>
	private void DownLeft1()
	{
		if ((int)player1.leftHand > -1)
		{
			player1.leftHand -- ;
		}
		RefreshData ();
	}
	private void UpLeft1()
	{
		if ((int)player1.leftHand < 11)
		{
			player1.leftHand ++;
		}
	    Debug.Log("player1.leftHand = " + (int)player1.leftHand);
		RefreshData ();
	}
	private void DownRight1()
	{
		if ((int)player1.rightHand > -1)
		{
			player1.rightHand --;
		}
		RefreshData ();
	}
	private void UpRight1()
	{
		if ((int)player1.rightHand < 11)
		{
			player1.rightHand ++;
		}
		RefreshData ();
	}
	
	
	private void DownStick2()
	{
		if (player2.costume > -1)
		{
			player2.costume -- ;
		}
		RefreshData ();
	}
	private void UpStick2()
	{
		if (player2.costume < 11)
		{
			player2.costume ++;
		}
		RefreshData ();
	}
	private void DownLeft2()
	{
		if ((int)player2.leftHand > -1)
		{
			player2.leftHand -- ;
		}
		RefreshData ();
	}
	private void UpLeft2()
	{
		if ((int)player2.leftHand < 11)
		{
			player2.leftHand ++;
		}
		RefreshData ();
	}
	private void DownRight2()
	{
		if ((int)player2.rightHand > -1)
		{
			player2.rightHand --;
		}
		RefreshData ();
	}
	private void UpRight2()
	{
		if ((int)player2.rightHand < 11)
		{
			player2.rightHand ++;
		}
		RefreshData ();
	}
	/// <summary>
	/// Changing the arena resets the trap to 0 and clears the stored spike and list traps, because
	/// the same trap index means a different trap in each arena.
	/// </summary>
	private void DownArena()
	{
		if (mapType > 0)
		{
			mapType -- ;
		}
		impediment = 0 ;
		data.mapSpike = 0 ;
		data.listimpediment.Clear();
		RefreshData ();
	}
	private void UpArena()
	{
		if (mapType < 3)
		{
			mapType ++;
		}
		impediment = 0 ;
		data.mapSpike = 0 ;
		data.listimpediment.Clear();
		RefreshData ();
	}
	
	/// <summary>
	/// The upper limits 12, 1 and 10 are the last indices of TrapDesPolygons, TrapDesCircle and
	/// TrapDesRectangle. Boxing (mapType 3) falls into the rectangle branch, but its trap arrows
	/// are disabled. Stored traps are cleared because LoadVersus rebuilds them from impediment.
	/// </summary>
	private void UpTrap()
	{
		if (mapType == 1)
		{
			if (impediment < 12)
			{
				data.listimpediment.Clear() ;
				data.mapSpike = 0;
				impediment++;


			}
		}else if (mapType == 2)
		{
			if (impediment < 1)
			{
				data.listimpediment.Clear() ;
				data.mapSpike = 0;
				impediment++;


			}
		}
		else
		{
			if (impediment < 10)
			{
				data.mapSpike = 0 ;
				data.listimpediment.Clear() ;
				impediment++;

			}
		}
		RefreshData ();
	}
	
	/// <summary>
	/// One lower bound serves every arena, since each trap list starts at index 0.
	/// </summary>
	private void DownTrap()
	{
		if (impediment > 0)
		{
            data.mapSpike = 0 ;
            data.listimpediment.Clear() ;
            impediment -- ;


		}
		RefreshData ();
	}
	
	
	/// <summary>
	/// Snapshot of the options taken by showOption and restored by callresetoptions.
	/// </summary>
	private bool defaultparticle ;
	private bool defaultsound ;
	private bool defaultmusic ;
	private bool defaultjoystick ;
	private int defaultlanguage ;
	/// <summary>
	/// Each setter is called with the option's current value, which leaves the value unchanged and
	/// redraws its row. So the defaults captured after each call equal the values on entry.
	/// ShowLanguage then redraws every row again in the current language.
	/// </summary>
	private void showOption()
	{
		if (options.isOnParticle) {
			ParticlesOn();
		}
		else
		{
			ParticlesOff();
		}

		defaultparticle = options.isOnParticle ;


		if (options.isOnSound) {
			SoundsOn();
		}
		else
		{
			SoundsOff();
		}

		defaultsound = options.isOnSound ;

		if (options.isOnMusic) {
			MusicOn();
		}
		else
		{
			MusicOff();
		}

		defaultmusic = options.isOnMusic ;

		if (options.isLeftJoyStick) {
			JoystickLeft();
		}
		else
		{
			JoystickRight();
		}

		defaultjoystick = options.isLeftJoyStick ;
		defaultlanguage = options.getlanguage();

		ShowLanguage ();
		if (options.isReplay) {
			OnReplay();
		}
		else
		{
			OffReplay();
		}
    }

	/// <summary>
	/// Restores the snapshot and redraws. showOption then records the same restored values as the
	/// new defaults.
	/// </summary>
	public void callresetoptions()
	{
		options.isOnParticle = defaultparticle ;
		options.isOnSound = defaultsound ;
		options.isOnMusic = defaultmusic ;
		options.isLeftJoyStick = defaultjoystick ;
		options.setlanguage(defaultlanguage);
		showOption();
	}
	
	/// <summary>
	/// child selects an options row under the panel's first child: 3 particles, 4 sounds, 5 music,
	/// 6 joystick, 9 replay. The value text is green for on and red for off, except on the joystick
	/// row. When on, child 0 is greyed and disabled and child 1 is enabled, and when off the
	/// reverse, so only the control that flips the state is clickable.
	/// </summary>
	private void CallVisualState(bool isOn ,string text , int child)
	{
		
		GameObject clickedItem = OptionsSelect.transform.GetChild (0).GetChild (child).GetChild (0).gameObject;
		clickedItem.GetComponent<UILabel>().text = text ;
		if (child != 6) {
			clickedItem.GetComponent<UILabel> ().color = isOn ? Color.green : Color.red;
		}
		clickedItem.transform.GetChild (0).GetComponent <UILabel >().color = isOn ? Color.grey : Color.white ;
		clickedItem.transform.GetChild (0).GetComponent <BoxCollider>().enabled = !isOn ;
		clickedItem.transform.GetChild (1).GetComponent <UILabel >().color =  isOn ?Color.white : Color.grey ;
		clickedItem.transform.GetChild (1).GetComponent <BoxCollider>().enabled = isOn ;
		
	}
	
	private void ParticlesOn()
	{
		options.isOnParticle = true ;
		CallVisualState(true, modelplugin.Share.languagemode.languages["On"].getLanguage(options.getlanguage()),3);
	}
	
	private void ParticlesOff()
	{
		options.isOnParticle = false ;
		CallVisualState(false, modelplugin.Share.languagemode.languages["Off"].getLanguage(options.getlanguage()),3);
	}
	
	private void SoundsOn()
	{
		options.isOnSound = true;
		CallVisualState(true, modelplugin.Share.languagemode.languages["On"].getLanguage(options.getlanguage()),4);
	}
	
	private void SoundsOff()
	{
		options.isOnSound = false;
		CallVisualState(false, modelplugin.Share.languagemode.languages["Off"].getLanguage(options.getlanguage()),4);
	}
	
	private void MusicOn()
	{
		options.isOnMusic = true;
		CallVisualState(true, modelplugin.Share.languagemode.languages["On"].getLanguage(options.getlanguage()),5);
	}
	
	private void MusicOff()
	{
		options.isOnMusic = false;
		CallVisualState(false, modelplugin.Share.languagemode.languages["Off"].getLanguage(options.getlanguage()),5);
	}
	
	public void OnReplay()
	{
		options.isReplay = true;
		CallVisualState(true, modelplugin.Share.languagemode.languages["On"].getLanguage(options.getlanguage()),9);
	}
	
	public void OffReplay()
	{
		options.isReplay = false ;
		CallVisualState(false, modelplugin.Share.languagemode.languages["Off"].getLanguage(options.getlanguage()),9);
	}
	
	/// <summary>
	/// Besides setting the option, the joystick side is written to PlayerPrefs under "joystick", 1
	/// for left and 0 for right.
	/// </summary>
	private void JoystickLeft()
	{
		options.isLeftJoyStick = true ;
		PlayerPrefs.SetInt("joystick",1);
		CallVisualState(true, modelplugin.Share.languagemode.languages["Left"].getLanguage(options.getlanguage()),6);
	}
	
	private void JoystickRight()
	{
		options.isLeftJoyStick =false ;
		PlayerPrefs.SetInt("joystick",0);
		CallVisualState(false, modelplugin.Share.languagemode.languages["Right"].getLanguage(options.getlanguage()),6);
	}

	/// <summary>
	/// The language row is child 7. Its arrows are disabled at language 3 (child 0) and language 0
	/// (child 1). The choice is saved to PlayerPrefs as "oplanguage", menu texts are refreshed,
	/// every toggle is redrawn so On/Off/Left/Right use the new language, and data.callloadmap runs
	/// last.
	/// </summary>
	private void ShowLanguage()
	{
		GameObject clickedItem = OptionsSelect.transform.GetChild (0).GetChild (7).GetChild (0).gameObject;
		clickedItem.GetComponent<UILabel>().text = LaguageLabel[options.getlanguage()] ;
		clickedItem.transform.GetChild (0).GetComponent <UILabel>().color = (options.getlanguage() == 3) ?Color.grey : Color.white ;
		clickedItem.transform.GetChild (0).GetComponent <BoxCollider>().enabled = !(options.getlanguage() == 3) ;
		clickedItem.transform.GetChild (1).GetComponent <UILabel >().color =  (options.getlanguage() == 0) ? Color.grey : Color.white ;
		clickedItem.transform.GetChild (1).GetComponent <BoxCollider>().enabled = !(options.getlanguage() == 0) ;
		PlayerPrefs.SetInt("oplanguage",options.getlanguage());
		FindObjectOfType<MenuSceneTextLanguage>().refreshtextlanguage();
		if (options.isOnParticle) {
			ParticlesOn();
		}
		else
		{
			ParticlesOff();
		}
		if (options.isOnSound) {
			SoundsOn();
		}
		else
		{
			SoundsOff();
		}

		if (options.isOnMusic) {
			MusicOn();
		}
		else
		{
			MusicOff();
		}

		if (options.isLeftJoyStick) {
			JoystickLeft();
		}
		else
		{
			JoystickRight();
		}
		if (options.isReplay) {
			OnReplay();
		}
		else
		{
			OffReplay();
		}
		data.callloadmap ();
	}

	/// <summary>
	/// Only language 0 changes, to 3. Any other value is left as it is before the row is redrawn.
	/// </summary>
	private void NextLang()
	{
		if (options.getlanguage () == 0) {
			options.setlanguage(3);
		}
		ShowLanguage();
	}

	/// <summary>
	/// Only language 3 changes, back to 0. Any other value is left as it is.
	/// </summary>
	private void PrevLang()
	{
		if (options.getlanguage () == 3) {
			options.setlanguage(0);
		}
		ShowLanguage();
	}


	/// <summary>
	/// Turns particles, sounds and music on and puts the joystick on the left. Language and replay
	/// are not changed.
	/// </summary>
	private void Reset()
	{
		ParticlesOn ();
		
		SoundsOn ();
		
		MusicOn ();
		
		JoystickLeft ();
	}
	
	public void callshopcoins()
	{
		PanelShopCoins.SetActive (true);
	}
	
	/// <summary>
	/// Writes gold and draws the five booster cards in order: health, strength, deadly, shield,
	/// weapon. It also subscribes DoneDragBosster to the booster scroll view's stop event.
	/// </summary>
	private void ShowBoosterPanel()
	{
		
		
		BoosterSelect.transform.GetChild (0).GetChild (4).GetComponent <UIScrollView >().onStoppedMoving += DoneDragBosster ;
		
		BoosterSelect.transform.GetChild (0).GetChild (1).GetChild (0).GetComponent <UILabel >().text = player.gold +"";
		
		
		
		
		showCost (0, HEALTH);
		
		showCost (1, STRENGTH);
		
		showCost (2, DEADLY);
		
		showCost (3, SHIELD);
		
		showCost (4, WEAPON);
		
	}
	
	/// <summary>
	/// Moves one page by shifting clipOffset by +200 and localPosition by -200 together, so the
	/// content stays aligned with its clip area. The offset is clamped at 764. From 36 it steps to
	/// 236, 436 and 636, and then 836 would pass 764, so it snaps to 764 and swaps the end
	/// indicators.
	/// </summary>
	public void callnextbossterpiece()
	{
		if (BoosterSelect.transform.GetChild (0).GetChild (4).GetComponent <UIPanel>().clipOffset.x < 764) {
			if (BoosterSelect.transform.GetChild (0).GetChild (4).GetComponent <UIPanel>().clipOffset.x + 200 <= 764) {
				BoosterSelect.transform.GetChild (0).GetChild (4).GetComponent <UIPanel>().clipOffset = new Vector2 ((BoosterSelect.transform.GetChild (0).GetChild (4).GetComponent <UIPanel>().clipOffset.x + 200), 0);
				BoosterSelect.transform.GetChild (0).GetChild (4).gameObject.transform.localPosition = new Vector3 ((BoosterSelect.transform.GetChild (0).GetChild (4).gameObject.transform.localPosition.x - 200), 0, 0);
			} else {
				BoosterSelect.transform.GetChild (1).GetChild (0).GetChild (0).gameObject.SetActive (false);
				BoosterSelect.transform.GetChild (1).GetChild (0).GetChild (1).gameObject.SetActive (true);
				
				BoosterSelect.transform.GetChild (0).GetChild (4).GetComponent <UIPanel>().clipOffset = new Vector2 (764, 0);
				
				BoosterSelect.transform.GetChild (0).GetChild (4).gameObject.transform.localPosition = new Vector3 (-764, 0, 0);
			}
		}
	}
	/// <summary>
	/// The mirror of callnextbossterpiece with a floor of 36. From 764 it steps to 564, 364 and
	/// 164, then snaps to 36 and swaps the indicators.
	/// </summary>
	public void callprevbossterpiece()
	{
		if (BoosterSelect.transform.GetChild (0).GetChild (4).GetComponent <UIPanel>().clipOffset.x > 36) {
			if (BoosterSelect.transform.GetChild (0).GetChild (4).GetComponent <UIPanel>().clipOffset.x - 200 >= 36) {
				BoosterSelect.transform.GetChild (0).GetChild (4).GetComponent <UIPanel>().clipOffset = new Vector2 ((BoosterSelect.transform.GetChild (0).GetChild (4).GetComponent <UIPanel>().clipOffset.x - 200), 0);
				
				BoosterSelect.transform.GetChild (0).GetChild (4).gameObject.transform.localPosition = new Vector3 ((BoosterSelect.transform.GetChild (0).GetChild (4).gameObject.transform.localPosition.x + 200), 0, 0);
			} else {
				BoosterSelect.transform.GetChild (1).GetChild (0).GetChild (0).gameObject.SetActive (true);
				BoosterSelect.transform.GetChild (1).GetChild (0).GetChild (1).gameObject.SetActive (false);
				BoosterSelect.transform.GetChild (0).GetChild (4).GetComponent <UIPanel>().clipOffset = new Vector2 (36, 0);
				BoosterSelect.transform.GetChild (0).GetChild (4).gameObject.transform.localPosition = new Vector3 (-36, 0, 0);
			}
		}
	}

	/// <summary>
	/// Uses exact float equality, so only the clamped end values 36 and 764 count as ends. Child 0
	/// shows at the left end, child 1 at the right end, and both hide anywhere in between.
	/// </summary>
	private void DoneDragBosster()
	{
		if (BoosterSelect.transform.GetChild (0).GetChild (4).GetComponent <UIPanel>().clipOffset.x == 36) {
			BoosterSelect.transform.GetChild (1).GetChild (0).GetChild (0).gameObject.SetActive (true);
			BoosterSelect.transform.GetChild (1).GetChild (0).GetChild (1).gameObject.SetActive (false);
		} else if (BoosterSelect.transform.GetChild (0).GetChild (4).GetComponent <UIPanel>().clipOffset.x == 764) {
			BoosterSelect.transform.GetChild (1).GetChild (0).GetChild (0).gameObject.SetActive (false);
			BoosterSelect.transform.GetChild (1).GetChild (0).GetChild (1).gameObject.SetActive (true);
		} else {
			BoosterSelect.transform.GetChild (1).GetChild (0).GetChild (0).gameObject.SetActive (false);
			BoosterSelect.transform.GetChild (1).GetChild (0).GetChild (1).gameObject.SetActive (false);
		}
	}
	
	/// <summary>
	/// The buy button (child 3) is fully opaque and clickable when gold covers value, and half
	/// transparent and unclickable otherwise. Child 1 shows the owned count as "x" plus the number.
	/// A child index outside 0..4 shows x0.
	/// </summary>
	private void showCost(int child , float value)
	{
		if (player.gold >= value ) {
			BoosterSelect.transform.GetChild (0).GetChild (4).GetChild (0).GetChild (child).GetChild (3).GetComponent <UISprite >().color = new Color(1,1,1,1);
			BoosterSelect.transform.GetChild (0).GetChild (4).GetChild (0).GetChild (child).GetChild (3).GetComponent <BoxCollider >().enabled = true;
		} else {
			BoosterSelect.transform.GetChild (0).GetChild (4).GetChild (0).GetChild (child).GetChild (3).GetComponent <UISprite >().color = new Color(1,1,1,0.5f);
			BoosterSelect.transform.GetChild (0).GetChild (4).GetChild (0).GetChild (child).GetChild (3).GetComponent <BoxCollider >().enabled = false;
		}
		
		int param = 0 ;
		switch (child) {
		case 0:
			param = player.HealthBooster;
			break;
		case 1:
			param = player.StrengthBooster;
			break;   
		case 2:
			param = player.DeadlyBooster;
			break;  
		case 3:
			param = player.ShieldBooster;
			break; 
		case 4:
			param = player.WeaponBooster;
			break; 
		    }
		
		
		BoosterSelect.transform.GetChild (0).GetChild (4).GetChild (0).GetChild (child).GetChild (1).GetComponent <UILabel>().text = "x" +param;
		BoosterSelect.transform.GetChild (0).GetChild (4).GetChild (0).GetChild (child).GetChild (3).GetChild (0).GetChild (0).GetComponent <UILabel>().text = value + "";
		
	}
	
	/// <summary>
	/// All five cards are redrawn after a purchase, because the lower gold may disable other buy
	/// buttons. The save runs even when nothing was bought.
	/// </summary>
	private void buyHealth()
	{
		if (player.gold >= HEALTH) {
			player.gold -= HEALTH ;
			player.HealthBooster ++;
			BoosterSelect.transform.GetChild (0).GetChild (1).GetChild (0).GetComponent <UILabel >().text = player.gold +"";
			showCost (0, HEALTH);
			
			showCost (1, STRENGTH);
			
			showCost (2, DEADLY);
			
			showCost (3, SHIELD);
			
			showCost (4, WEAPON);
			
		}
		player.SavePlayerData ();
	}
	
	/// <summary>
	/// Same flow as buyHealth, using the strength price and counter.
	/// </summary>
	private void buyStrength()
	{
		if (player.gold >= STRENGTH) {
			player.gold -= STRENGTH ;
			player.StrengthBooster ++;
			BoosterSelect.transform.GetChild (0).GetChild (1).GetChild (0).GetComponent <UILabel >().text = player.gold +"";
			showCost (0, HEALTH);
			
			showCost (1, STRENGTH);
			
			showCost (2, DEADLY);
			
			showCost (3, SHIELD);
			
			showCost (4, WEAPON);
			
		}
		player.SavePlayerData ();
	}
	
	/// <summary>
	/// Same flow as buyHealth, using the deadly price and counter.
	/// </summary>
	private void buyDeadly()
	{
		if (player.gold >= DEADLY) {
			player.gold -= DEADLY ;
			player.DeadlyBooster ++;
			BoosterSelect.transform.GetChild (0).GetChild (1).GetChild (0).GetComponent <UILabel >().text = player.gold +"";
			showCost (0, HEALTH);
			
			showCost (1, STRENGTH);
			
			showCost (2, DEADLY);
			
			showCost (3, SHIELD);
			
			showCost (4, WEAPON);
			
		}
		player.SavePlayerData ();
	}
	
	/// <summary>
	/// Same flow as buyHealth, using the shield price and counter.
	/// </summary>
	private void buyShield()
	{
		if (player.gold >= SHIELD) {
			player.gold -= SHIELD ;
			player.ShieldBooster ++;
			BoosterSelect.transform.GetChild (0).GetChild (1).GetChild (0).GetComponent <UILabel >().text = player.gold +"";
			showCost (0, HEALTH);
			
			showCost (1, STRENGTH);
			
			showCost (2, DEADLY);
			
			showCost (3, SHIELD);
			
			showCost (4, WEAPON);
			
		}
		player.SavePlayerData ();
	}
	
	/// <summary>
	/// Same flow as buyHealth, using the weapon price and counter.
	/// </summary>
	private void buyWeapon()
	{
		if (player.gold >= WEAPON) {
			player.gold -= WEAPON ;
			player.WeaponBooster ++;
			BoosterSelect.transform.GetChild (0).GetChild (1).GetChild (0).GetComponent <UILabel >().text = player.gold +"";
			showCost (0, HEALTH);
			
			showCost (1, STRENGTH);
			
			showCost (2, DEADLY);
			
			showCost (3, SHIELD);
			
			showCost (4, WEAPON);
			
		}
		player.SavePlayerData ();
	}
	
	private void confirmExit()
	{
		Application.Quit();
	}
	
	private void cancelExit()
	{
		ExitSelect.SetActive(false);
	}
	
	/// <summary>
	/// RewardDay holds "day:month:year:step". When today is later than the stored date, the step
	/// advances by one and wraps from 5 to 1, RewardDay is rewritten with today's date and the new
	/// step, and the popup opens on that step. For example, a stored step of 5 from any earlier day
	/// becomes step 1, worth 100 gold. A stored date of today or later shows nothing.
	/// </summary>
	private void CheckLoadReward()
	{
		
		int day = int.Parse (player.RewardDay.Split (':') [0]);
		int month = int.Parse (player.RewardDay.Split (':') [1]);
		int year = int.Parse (player.RewardDay.Split (':') [2]);
		int reward = int.Parse (player.RewardDay.Split (':') [3]);
		
		
		
		System.DateTime oldDate = new System.DateTime (year, month, day);
		if (System.DateTime.Today > oldDate) {
			if (System.DateTime.Today.Day == day) {
				if (System.DateTime.Today.Month == month) {
					if (System.DateTime.Today.Year == year) {
						return ;
					}
				}
			}
			
			
			
			
			if (reward == 5) {
				reward = 1 ;
			} else {
				reward ++;
			}
			
			player.RewardDay = System.DateTime.Today.Day+":"+System.DateTime.Today.Month+":"+System.DateTime.Today.Year+":"+reward;
			ShowReward (reward);
			
		}
		
	}
	
	
	/// <summary>
	/// index is the one-based reward step. Its icon is drawn at full opacity to mark the current
	/// day.
	/// </summary>
	private void ShowReward(int index)
	{
		DailyReward.transform.GetChild (0).GetChild (index - 1).GetComponent <UISprite>().color = new Color(1,1,1,1);
		DailyReward.SetActive (true);
	}
	
	/// <summary>
	/// Waits 0.55 seconds before writing the new gold into the start menu label at children 4/0.
	/// </summary>
	private IEnumerator updatecoin()
	{
		yield return new WaitForSeconds(0.55f);
		StartMenu.transform.GetChild (4).GetChild (0).GetComponent <UILabel>().text = player.gold.ToString () ;
	}
	
	/// <summary>
	/// Re-reads the step from RewardDay, which CheckLoadReward has already advanced. It dims that
	/// step's icon, adds REWARD[step - 1], saves, and closes the popup.
	/// </summary>
	private void CollectReward()
	{
		int reward = int.Parse (player.RewardDay.Split (':') [3]);
		DailyReward.transform.GetChild (0).GetChild (reward - 1).GetComponent <UISprite>().color = new Color(1,1,1,0.49019608f);
		
		player.gold += REWARD [reward - 1];
		player.SavePlayerData ();
		StartCoroutine (updatecoin ());
		DailyReward.SetActive (false);
        googleanalytics.LogScreen("CollectReward");
    }
	
	
	/// <summary>
	/// Destroys the old mode items, then prepares each GameMode entry and creates one item with the
	/// sprite mapped to its mode. Entries whose currMode matches none of the cases get no item.
	/// </summary>
	private void LoadGameMode()
	{
		
		
		GameModeChooser.transform.GetChild (3).GetChild (0).GetComponent <UILabel>().text = player.gold + "";
		
		Transform grid = GameModeChooser.transform.GetChild (0).GetChild (0) ;
		RemoveChilds (grid);
		
		for (int i = 0; i < data.GameMode.Length; i++) {
			switch (data.GameMode [i].currMode) {
			case GameModes.Mode.Classic:
				data.GameMode [i].SetGameMode (i , options);
				CreateGameModeItem (i, spr [0], data.GameMode [i].modeName, grid, this.gameObject);
				break;
			case GameModes.Mode.Agry:
				data.GameMode [i].SetGameMode (i , options);
				CreateGameModeItem (i, spr [1], data.GameMode [i].modeName, grid, this.gameObject);
				break;
			case GameModes.Mode.Oval:
				data.GameMode [i].SetGameMode (i , options);
				CreateGameModeItem (i, spr [2], data.GameMode [i].modeName, grid, this.gameObject);
				break;
			case GameModes.Mode.Baseball:
				data.GameMode [i].SetGameMode (i , options);
				CreateGameModeItem (i, spr [3], data.GameMode [i].modeName, grid, this.gameObject);
				break;
			case GameModes.Mode.Pilot:
				data.GameMode [i].SetGameMode (i , options);
				CreateGameModeItem (i, spr [4], data.GameMode [i].modeName, grid, this.gameObject);
				break;
			case GameModes.Mode.Rick:
				data.GameMode [i].SetGameMode (i , options);
				CreateGameModeItem (i, spr [5], data.GameMode [i].modeName, grid, this.gameObject);
				break;
			case GameModes.Mode.Santa:
				data.GameMode [i].SetGameMode (i , options);
				CreateGameModeItem (i, spr [6], data.GameMode [i].modeName, grid, this.gameObject);
				break;
			case GameModes.Mode.American:
				data.GameMode [i].SetGameMode (i , options);
				CreateGameModeItem (i, spr [7], data.GameMode [i].modeName, grid, this.gameObject);
				break;
			case GameModes.Mode.Deadpool:
				data.GameMode [i].SetGameMode (i , options);
				CreateGameModeItem (i, spr [8], data.GameMode [i].modeName, grid, this.gameObject);
				break;
			case GameModes.Mode.Hulk:
				data.GameMode [i].SetGameMode (i , options);
				CreateGameModeItem (i, spr [9], data.GameMode [i].modeName, grid, this.gameObject);
				break;
			case GameModes.Mode.Iron:
				data.GameMode [i].SetGameMode (i , options);
				CreateGameModeItem (i, spr [10], data.GameMode [i].modeName, grid, this.gameObject);
				break;
			case GameModes.Mode.Spider:
				data.GameMode [i].SetGameMode (i , options);
				CreateGameModeItem (i, spr [11], data.GameMode [i].modeName, grid, this.gameObject);
				break;
			case GameModes.Mode.Boxing:
				data.GameMode [i].SetGameMode (i , options);
				CreateGameModeItem (i, spr [12], data.GameMode [i].modeName, grid, this.gameObject);
				break;
			}
			
			
		}
		// Destroy only takes effect at the end of the frame, so the old items are still children
		// at this point. Centring is delayed with Invoke so that CenterOnChildItem's child lookup
		// finds the new items.
		Invoke ("CenterOnChildItem", 0.1f);
	}
	
	private void CenterOnChildItem ()
	{
		// Assumes grid children are in mode-index order, which holds once the old items are gone,
		// since items are created for i = 0 upward.
		centerChild.CenterOn(centerChild.transform.GetChild(data.OpenModeIndex));
	}
	
	
	
	/// <summary>
	/// Items are placed 512 units apart by index, so index 3 sits at x 1536. The price is set by
	/// index (index 0 is not assigned here) before setprice displays it.
	/// </summary>
	private void CreateGameModeItem(int index, Sprite spr, string modeName, Transform parent , GameObject script)
	{
		GameObject tmp = Instantiate (GameModeItem);
		tmp.transform.parent = parent;
		tmp.transform.localScale = Vector3.one;
		tmp.transform.localPosition = new Vector3 (512 * index, 0, 0);
		tmp.GetComponent<GameModeItem> ().setItem (index, spr, modeName, script, player.CheckMode (index) , parent.parent);
		tmp.GetComponent<GameModeItem> ().setModeStar (data.GameMode [index].listMap, player);
		switch (index) {
		case 1:
			tmp.GetComponent <GameModeItem >().price = 2500 ;
			break;
		case 2:
			tmp.GetComponent <GameModeItem >().price = 5000 ;
			break;
		case 3:
			tmp.GetComponent <GameModeItem >().price = 7500 ;
			break;
		case 4:
			tmp.GetComponent <GameModeItem >().price = 10000 ;
			break;
		case 5:
			tmp.GetComponent <GameModeItem >().price = 20000 ;
			break;
		case 6:
			tmp.GetComponent <GameModeItem >().price = 30000 ;
			break;
		case 7:
			tmp.GetComponent <GameModeItem >().price = 50000 ;
			break;
		case 8:
			tmp.GetComponent <GameModeItem >().price = 100000 ;
			break;
		case 9:
			tmp.GetComponent <GameModeItem >().price = 100000 ;
			break;
		case 10:
			tmp.GetComponent <GameModeItem >().price = 100000 ;
			break;
		case 11:
			tmp.GetComponent <GameModeItem >().price = 100000 ;
			break;
		case 12:
			tmp.GetComponent <GameModeItem >().price = 50000 ;
			break;
		}
		
		tmp.GetComponent<GameModeItem> ().setprice ();
	}
	
	
	/// <summary>
	/// Saves the chosen mode in data.OpenModeIndex, empties the level grid, sets the title from a
	/// per-mode language key, and adds one LevelItem per map with its star count from
	/// player.CheckStarMap.
	/// </summary>
	private void LoadLevels(int index)
	{
		LevelChooser.transform.GetChild (0).GetChild (1).GetComponent <UIPanel>().sortingOrder = 2 ;
		
		data.OpenModeIndex = index;
		List<MapData> list = data.GameMode [index].listMap;
		RemoveChilds (LevelChooser.transform.GetChild (0).transform.GetChild (1));
		switch (data.GameMode [index].currMode) {
		case GameModes.Mode.Classic:
			LevelChooser.transform.GetChild (0).transform.GetChild (3).transform.GetChild (0).GetComponent <UILabel>().text = modelplugin.Share.languagemode.languages["CLASSIC STICK"].getLanguage(options.getlanguage()) ;
			break;
		case GameModes.Mode.Agry:
			LevelChooser.transform.GetChild (0).transform.GetChild (3).transform.GetChild (0).GetComponent <UILabel>().text = modelplugin.Share.languagemode.languages["Argry STICK"].getLanguage(options.getlanguage()) ;
			break;
		case GameModes.Mode.Oval:
			LevelChooser.transform.GetChild (0).transform.GetChild (3).transform.GetChild (0).GetComponent <UILabel>().text = modelplugin.Share.languagemode.languages["Rugby STICK"].getLanguage(options.getlanguage()) ;
			break;
		case GameModes.Mode.Baseball:
			LevelChooser.transform.GetChild (0).transform.GetChild (3).transform.GetChild (0).GetComponent <UILabel>().text = modelplugin.Share.languagemode.languages["Baseball STICK"].getLanguage(options.getlanguage()) ;
			break;
		case GameModes.Mode.Pilot:
			LevelChooser.transform.GetChild (0).transform.GetChild (3).transform.GetChild (0).GetComponent <UILabel>().text = modelplugin.Share.languagemode.languages["Pilot STICK"].getLanguage(options.getlanguage()) ;
			break;
		case GameModes.Mode.Rick:
			LevelChooser.transform.GetChild (0).transform.GetChild (3).transform.GetChild (0).GetComponent <UILabel>().text = modelplugin.Share.languagemode.languages["Rich STICK"].getLanguage(options.getlanguage()) ;
			break;
		case GameModes.Mode.Santa:
			LevelChooser.transform.GetChild (0).transform.GetChild (3).transform.GetChild (0).GetComponent <UILabel>().text = modelplugin.Share.languagemode.languages["Santa vs Pumpkin"].getLanguage(options.getlanguage()) ;
			break;
		case GameModes.Mode.American:
			LevelChooser.transform.GetChild (0).transform.GetChild (3).transform.GetChild (0).GetComponent <UILabel>().text = modelplugin.Share.languagemode.languages["Captain America Hero"].getLanguage(options.getlanguage()) ;
			break;
		case GameModes.Mode.Deadpool:
			LevelChooser.transform.GetChild (0).transform.GetChild (3).transform.GetChild (0).GetComponent <UILabel>().text = modelplugin.Share.languagemode.languages["DEADPOOL Hero"].getLanguage(options.getlanguage()) ;
			break;
		case GameModes.Mode.Hulk:
			LevelChooser.transform.GetChild (0).transform.GetChild (3).transform.GetChild (0).GetComponent <UILabel>().text = modelplugin.Share.languagemode.languages["Hulk Hero"].getLanguage(options.getlanguage()) ;
			break;
		case GameModes.Mode.Iron:
			LevelChooser.transform.GetChild (0).transform.GetChild (3).transform.GetChild (0).GetComponent <UILabel>().text =modelplugin.Share.languagemode.languages["Iron Hero"].getLanguage(options.getlanguage());
			break;
		case GameModes.Mode.Boxing:
			LevelChooser.transform.GetChild (0).transform.GetChild (3).transform.GetChild (0).GetComponent <UILabel>().text = modelplugin.Share.languagemode.languages["STICK BOXING"].getLanguage(options.getlanguage()) ;
			break;
		case GameModes.Mode.Spider:
			LevelChooser.transform.GetChild (0).transform.GetChild (3).transform.GetChild (0).GetComponent <UILabel>().text = modelplugin.Share.languagemode.languages["Spiderman Hero"].getLanguage(options.getlanguage()) ;
			break;
		}
		for (int i = 0; i < list.Count; i++) {
			GameObject tmp = Instantiate (LevelItem);
			tmp.transform.parent =  LevelChooser.transform.GetChild (0).transform.GetChild (1);
			tmp.transform.localScale = Vector3.one;
			// Five columns per row using integer division: x = (i % 5 - 2) * 200 and y = (1 - i /
			// 5) * 150. Level 0 lands at (-400, 150) and level 7 at (0, 0).
			float posX = (i%5 - 2) * 200 ;
			float posY = (1 - i/5) * 150;
			tmp.transform.localPosition = new Vector3 (posX,posY, 0);
			
			Debug.Log ("zzz" + list[i].mapID + ":" + player.CheckStarMap(list[i].mapID));
			tmp.GetComponent <LevelItem >().setItem(index , i , this.gameObject , player.CheckStarMap (list[i].mapID));
		}
	}
	
	/// <summary>
	/// Checks gold again, since it may have changed since the popup opened. It deducts the price,
	/// unlocks the mode through BuyNewMode using the first map's ID, and resets the item to state 0
	/// so the next click opens its levels. It always saves and closes the popup.
	/// </summary>
	private void ConfirmBuy()
	{
		if (player.gold >= choosingMode.price)
		{

			player.gold -= choosingMode.price ;

			GameModeChooser.transform.GetChild (3).GetChild (0).GetComponent <UILabel >().text = player.gold.ToString()  ;

			player.BuyNewMode(data.GameMode [choosingMode.index].listMap [0].mapID , choosingMode.index , 0 );

			choosingMode.ResetItem (0);
		}

		player.SavePlayerData ();
		CloseBuy ();
	}
	
	private void CloseBuy()
	{
		GameModeChooser.transform.GetChild (1).GetChild (0).gameObject.SetActive (false );
	}
	
	/// <summary>
	/// Walks backwards from the last child index, so each index stays valid while Destroy is
	/// called.
	/// </summary>
	private void RemoveChilds(Transform grid)
	{
		if (grid.childCount == 0) {
			return ;
		}
		for (int i = grid.childCount - 1; i >= 0; i--) {
			Destroy(grid.GetChild(i).gameObject);
		}
	}
	
	/// <summary>
	/// Level play uses loadMode 0 with the chosen mode and map. Progress is saved and the banner
	/// hidden before the fade to "Gameplay".
	/// </summary>
	private void LoadGamePlay( GameObject clickedItem)
	{
		Debug.Log (clickedItem.GetComponent <LevelItem>().mapIndex + ":::" + clickedItem.GetComponent <LevelItem>().modeIndex);
		data.OpenModeIndex = clickedItem.GetComponent <LevelItem>().modeIndex ;
		data.OpenMapIndex = clickedItem.GetComponent <LevelItem>().mapIndex ;
		data.loadMode = 0;
		player.SavePlayerData ();
		ShowAdmob.Instance.hideBanner();
		AutoFade.LoadLevel("Gameplay", 0.5f, 0, Color.clear);
	}
	
	/// <summary>
	/// The same hand-off as the LevelItem overload, used by ClickContinue with parsed indices.
	/// </summary>
	private void LoadGamePlay (int modeIndex , int mapIndex){
		data.OpenModeIndex = modeIndex;
		data.OpenMapIndex = mapIndex;
		data.loadMode = 0;
		player.SavePlayerData ();
		ShowAdmob.Instance.hideBanner();
		AutoFade.LoadLevel("Gameplay", 0.5f, 0, Color.clear);
		
	}
	
	
	/// <summary>
	/// Endless mode uses loadMode 1 and sets both indices to -1.
	/// </summary>
	private void LoadEndless()
	{
		data.OpenModeIndex = -1;
		data.OpenMapIndex = -1;
		data.loadMode = 1;
		player.SavePlayerData ();
		ShowAdmob.Instance.hideBanner();
		AutoFade.LoadLevel("Gameplay", 0.5f, 0, Color.clear);
	}
	
	/// <summary>
	/// Versus uses loadMode 2. Boxing forces both fighters to boxing gloves, costume -1 and spawn
	/// points (-20, -7) and (20, -7). Other arenas use Classic mode and convert impediment into
	/// shapemap, mapSpike and listimpediment, following the same tables SetLabelTwo reads.
	/// </summary>
	private void LoadVersus()
	{
		data.OpenModeIndex = -1;
		data.OpenMapIndex = -1;
		data.loadMode = 2;
		data.listimpediment.Clear();
		if (mapType == 3) {

			player1.leftHand = BaseWeapon.WeaponType.Boxing;
			player1.rightHand = BaseWeapon.WeaponType.Boxing;
			player1.costume = -1;
			player1.spawnPosition = new Vector2(-20,-7);
			
			
			player2.leftHand = BaseWeapon.WeaponType.Boxing;
			player2.rightHand = BaseWeapon.WeaponType.Boxing;
			player2.costume = -1;
			player2.spawnPosition = new Vector2(20,-7);
			data.VersusMapMode = GameModes.Mode.Boxing;
		} else {
			data.VersusMapMode = GameModes.Mode.Classic ;
			// Polygons: 1..3 set mapSpike, 4 adds list entry 0, and 5 or more adds impediment - 4,
			// so impediment 7 stores 3.
			if (mapType == 1 )
			{
				data.shapemap = 2 ;
				if(impediment >= 1 && impediment <= 3)
				{
					data.mapSpike = impediment ;
				}
				else if (impediment == 4 )
				{
					data.listimpediment.Add(0) ;
				}
				
				if(impediment >= 5 )
				{
					data.listimpediment.Add(impediment -  4 ) ;
				}
			}
			else if (mapType == 2)
			{
				data.shapemap = 1 ;
				if(impediment == 1 )
				{
					data.listimpediment.Add(0) ;
				}
			}
			else
			{
				// Rectangle: 1..3 set mapSpike, 4 adds 0, and 5 through 10 add 1, 2, 4, 5, 6 and 8
				// respectively.
				data.shapemap = 0 ;
				if(impediment >= 1 && impediment <= 3)
				{
					data.mapSpike = impediment ;
				}
				else if (impediment == 4 )
				{
					data.listimpediment.Add(0) ;
				}
				if(impediment == 5 )
				{
					data.listimpediment.Add(1) ;
				}
				else if (impediment == 6)
				{
					data.listimpediment.Add(2) ;
				}
				else if (impediment == 7)
				{
					data.listimpediment.Add(4) ;
				}
				else if (impediment == 8)
				{
					data.listimpediment.Add(5) ;
				}
				else if (impediment == 9)
				{
					data.listimpediment.Add(6) ;
				}
				else if (impediment == 10)
				{
					data.listimpediment.Add(8) ;
				}
			}
		}
		Debug.Log ("player1.costume = " + player1.costume);
		// Costume 1 gets a multi-color set, and every other costume gets one uniform color per
		// fighter.
		if (player1.costume == 1) {
			player1.setColor("96af96" , "324b78" , "969696" , "404040" , "969696" , "404040");
		} else {
			player1.setColor("96af96" , "96af96" , "96af96" , "96af96" , "96af96" , "96af96");
		}
		
		if (player2.costume == 1) {
			player2.setColor("7d96af" , "324b78" , "969696" , "404040" , "969696" , "404040");
		} else {
			player2.setColor("7d96af" , "7d96af" , "7d96af" , "7d96af" , "7d96af" , "7d96af");
		}
		// Stored in GameData so SetLabelTwo can restore these fighters when the menu reopens.
		data.Player1 = player1;
		data.Player2 = player2;
		player.SavePlayerData ();
		ShowAdmob.Instance.hideBanner();
		AutoFade.LoadLevel("Gameplay", 0.5f, 0, Color.clear);
	}
	
	public void StartDrag(){
		centerChild.enabled = false ;
	}
	
	/// <summary>
	/// Turns centring back on and snaps to the first item whose inner child is scaled above 0.75 on
	/// x. If no item qualifies, nothing is centred.
	/// </summary>
	public void DoneDrag(){
		centerChild.enabled = true;
		for (int i = 0; i < centerChild.transform.childCount; i++) {
			if (centerChild.transform.GetChild(i).GetChild(0).localScale.x > 0.75f) {
				centerChild.CenterOn(scrView.transform.GetChild(0).GetChild(i));
				break;
			}
		}
	}
	
	/// <summary>
	/// Once the spring finishes, centring stays off until the next drag ends.
	/// </summary>
	public void DoneSpring(){
		centerChild.enabled = false ;
	}

}
