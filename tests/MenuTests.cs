/*
 * Plays the menu through MenuScene as a player would: Launch points EngineHost at a prefs file,
 * optionally deletes it, resets the engine, lets a test change prefs, then starts the scene.
 * MenuScene.Do performs a named action and returns text that some tests search for logged
 * messages. Results are read from the Player, GameData and GameOptions objects and from labels
 * reached by child-index paths with At. A second Launch(false) reloads from the saved prefs, which
 * is how saving and the once-per-day rules are checked.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using OnePF;
using UnityEngine;
using Xunit;

// The menu jobs, played through the start's own scene (example/MenuScene) as a player would.
public class MenuTests
{
	private static readonly string Prefs = Path.Combine(Path.GetTempPath(), "menu-tests-prefs.json");
	/// <summary>
	/// Day:month:year without leading zeros, the form used for the reward day; AdDay is
	/// year-month-day, for the adsunity pref.
	/// </summary>
	private static readonly string Today = DateTime.Today.Day + ":" + DateTime.Today.Month + ":" + DateTime.Today.Year;
	private static readonly string AdDay = DateTime.Now.Year + "-" + DateTime.Now.Month + "-" + DateTime.Now.Day;

	private static MenuGame Game { get { return MenuScene.Game; } }
	/// <summary>
	/// Looked up on every use rather than kept, so after a relaunch the current objects are read.
	/// </summary>
	private static Player Player { get { return UnityEngine.Object.FindObjectOfType<Player>(); } }
	private static GameData Data { get { return UnityEngine.Object.FindObjectOfType<GameData>(); } }

	/// <summary>Starts the menu; fresh empties the saved data first, and set may change it before the start.</summary>
	private static void Launch(bool fresh = true, Action set = null)
	{
		EngineHost.PrefsPath = Prefs;
		// File.Delete does nothing when the file is absent, so a first run needs no check.
		if (fresh) File.Delete(Prefs);
		EngineHost.Reset();
		// English, whatever the machine's language, as chosen on the Options screen.
		if (fresh) PlayerPrefs.SetInt("oplanguage", 0);
		// set runs after the reset and before the start, so the menu starts from the prefs it
		// wrote, as the daily-reward and ad tests do.
		if (set != null) set();
		MenuScene.Start();
	}

	/// <summary>A fresh profile whose reward of the day is taken and whose gold is set.</summary>
	private static void LaunchWith(long gold)
	{
		Launch();
		Player.gold = gold;
		Player.RewardDay = Today + ":1";
		// Saved and relaunched, so the daily reward, marked as taken today, does not show.
		Player.SavePlayerData();
		Launch(false);
	}

	private static Transform At(GameObject root, params int[] path)
	{
		Transform t = root.transform;
		// Each index picks a child of the last: At(root, 3, 2, 0, 0) walks to child 3, its child
		// 2, then child 0 twice.
		foreach (int i in path) t = t.GetChild(i);
		return t;
	}

	private static string Text(GameObject root, params int[] path) { return At(root, path).GetComponent<UILabel>().text; }

	[Fact]
	public void FirstStart()
	{
		Launch();
		// A fresh profile: 1000 gold, one of each booster, mode 0 open and the other twelve at 2,
		// the value CampaignSelect shows for a locked mode.
		Assert.Equal(1000, Player.gold);
		Assert.Equal(new[] { 1, 1, 1, 1, 1 }, new[] { Player.HealthBooster, Player.StrengthBooster, Player.DeadlyBooster, Player.ShieldBooster, Player.WeaponBooster });
		Assert.Equal(new[] { 0 }.Concat(Enumerable.Repeat(2, 12)), Player.modeUnlock);
		Assert.Equal(new[] { "0:0:0.0.0:0:0" }, Player.mapStar);
		Assert.True(Game.StartMenu.activeSelf);
		Assert.Equal("1000", Text(Game.StartMenu, 3, 2, 0, 0));
		Assert.True(Game.DailyReward.activeSelf);
		Assert.Equal(1f, At(Game.DailyReward, 0, 0).GetComponent<UISprite>().color.a);

		// Collecting day 1 pays 100 and saves; PersonalInfo201 then begins with the id and the new
		// gold.
		MenuScene.Do("CollectReward");
		Assert.False(Game.DailyReward.activeSelf);
		Assert.Equal(1100, Player.gold);
		Assert.Equal("1100", Text(Game.StartMenu, 4, 0));
		Assert.StartsWith(Player.id + "-1100-", PlayerPrefs.GetString("PersonalInfo201"));
	}

	[Fact]
	public void DailyReward_CyclesAndShowsOncePerDay()
	{
		string yesterday = DateTime.Today.AddDays(-1).Day + ":" + DateTime.Today.AddDays(-1).Month + ":" + DateTime.Today.AddDays(-1).Year;
		// Each case stores yesterday with the last day taken: after day 2 the menu offers day 3,
		// worth 500; after day 5 it wraps to day 1, worth 100; the relaunch after collecting no
		// longer shows the reward.
		foreach (var (last, day, pay) in new[] { (2, 3, 500L), (5, 1, 100L) })
		{
			Launch();
			Player.SavePlayerData();
			Launch(false, () => PlayerPrefs.SetString("DailyReward", yesterday + ":" + last));
			Assert.True(Game.DailyReward.activeSelf);
			Assert.Equal(1f, At(Game.DailyReward, 0, day - 1).GetComponent<UISprite>().color.a);
			long before = Player.gold;
			MenuScene.Do("CollectReward");
			Assert.Equal(before + pay, Player.gold);
		}
		Launch(false);
		Assert.False(Game.DailyReward.activeSelf);
	}

	[Fact]
	public void SavedProfile()
	{
		LaunchWith(3000);
		MenuScene.Do("Booster");
		// The shield booster costs 500 (3000 to 2500); after the relaunch the booster count, map
		// stars and today's reward day are all read back.
		MenuScene.Do("buyShield");
		Player.SetMapStar(0, 2, "1.1.0", 0, 0);
		Player.SavePlayerData();

		Launch(false);
		Assert.Equal(2500, Player.gold);
		Assert.Equal(2, Player.ShieldBooster);
		Assert.Equal(2, Player.CheckStarMap(0));
		Assert.Equal(Today + ":1", Player.RewardDay);
		Assert.False(Game.DailyReward.activeSelf);
	}

	[Fact]
	public void OnePlayer()
	{
		LaunchWith(1000);
		Player.BestEndless = 42;
		MenuScene.Do("OnePlayer");
		Assert.Equal("Classic LEVEL 1", Text(Game.OnePlayerSelect, 0, 0));
		Assert.Equal("(Best: 42)", Text(Game.OnePlayerSelect, 2, 0));
		// Continue opens gameplay at mode 0, map 0 with loadMode 0; Endless uses loadMode 1 with
		// both indices -1.
		MenuScene.Do("ClickContinue");
		Assert.Equal("Gameplay", EngineHost.LoadedLevel);
		Assert.Equal((0, 0, 0), (Data.loadMode, Data.OpenModeIndex, Data.OpenMapIndex));

		Launch(false);
		MenuScene.Do("OnePlayer");
		MenuScene.Do("ClickEndless");
		Assert.Equal("Gameplay", EngineHost.LoadedLevel);
		Assert.Equal((1, -1, -1), (Data.loadMode, Data.OpenModeIndex, Data.OpenMapIndex));
	}

	[Fact]
	public void CampaignSelect()
	{
		LaunchWith(3000);
		MenuScene.Do("OnePlayer");
		MenuScene.Do("CickSelectLevel");
		// Thirteen mode entries; child 1 of an entry is shown only while that mode is locked, and
		// the second mode is priced 2500.
		Transform grid = At(Game.GameModeChooser, 0, 0);
		Assert.Equal(13, grid.childCount);
		Assert.Equal("Classic", Text(grid.GetChild(0).gameObject, 0, 0));
		Assert.Equal("0/9", Text(grid.GetChild(0).gameObject, 0, 1, 0));
		Assert.False(grid.GetChild(0).GetChild(1).gameObject.activeSelf);
		Assert.True(grid.GetChild(1).GetChild(1).gameObject.activeSelf);
		Assert.Equal("2500", Text(grid.GetChild(1).gameObject, 2, 0));

		MenuScene.Do("campaign 2");
		Assert.True(At(Game.GameModeChooser, 1, 0).gameObject.activeSelf);
		// Buying spends 2500 of 3000 and sets mode 1 to 0, open like mode 0.
		MenuScene.Do("ConfirmBuy");
		Assert.False(At(Game.GameModeChooser, 1, 0).gameObject.activeSelf);
		Assert.Equal(500, Player.gold);
		Assert.Equal(0, Player.CheckMode(1));
		Assert.Equal(0, Player.CheckStarMap(10));
		Assert.False(grid.GetChild(1).GetChild(1).gameObject.activeSelf);

		// A drag of 1100 to the left settles at -1024; reopening the chooser after choosing mode 1
		// puts it at -512.
		MenuScene.Do("drag -1100");
		Assert.Equal(-1024f, At(Game.GameModeChooser, 0).localPosition.x);
		MenuScene.Do("campaign 2");
		Assert.Equal(1, Data.OpenModeIndex);
		MenuScene.Do("callGameModeChooser");
		Assert.Equal(-512f, At(Game.GameModeChooser, 0).localPosition.x);
	}

	[Fact]
	public void LockedCampaign_WithTooLittleGold_DoesNothing()
	{
		// 2499 is one gold short of the 2500 price, so the confirm dialog never opens and nothing
		// is spent.
		LaunchWith(2499);
		MenuScene.Do("OnePlayer");
		MenuScene.Do("CickSelectLevel");
		MenuScene.Do("campaign 2");
		Assert.False(At(Game.GameModeChooser, 1, 0).gameObject.activeSelf);
		Assert.Equal(2499, Player.gold);
		Assert.Equal(2, Player.CheckMode(1));
	}

	[Fact]
	public void LevelSelect()
	{
		LaunchWith(1000);
		// Two stars on the first map give star alphas 1, 1 and 0.3; pressing level 2 keeps the
		// menu loaded while level 1 opens gameplay.
		Player.SetMapStar(0, 2, "1.1.0", 0, 0);
		MenuScene.Do("OnePlayer");
		MenuScene.Do("CickSelectLevel");
		MenuScene.Do("campaign 1");
		Transform levels = At(Game.LevelChooser, 0, 1);
		Assert.Equal(3, levels.childCount);
		Assert.Equal("1", Text(levels.GetChild(0).gameObject, 0));
		Assert.Equal(new[] { 1f, 1f, 0.3f }, Enumerable.Range(0, 3).Select(i => levels.GetChild(0).GetChild(1).GetChild(i).GetComponent<UISprite>().color.a));
		Assert.True(levels.GetChild(1).GetChild(2).gameObject.activeSelf);

		MenuScene.Do("level 2");
		Assert.Equal("Menu", EngineHost.LoadedLevel);
		MenuScene.Do("level 1");
		Assert.Equal("Gameplay", EngineHost.LoadedLevel);
		Assert.Equal((0, 0, 0), (Data.loadMode, Data.OpenModeIndex, Data.OpenMapIndex));
	}

	[Fact]
	public void Versus()
	{
		LaunchWith(1000);
		MenuScene.Do("TwoPlayers");
		Transform stick1 = At(Game.TwoPlayersVersus, 0, 0, 0);
		Assert.Equal("Simple", stick1.GetComponent<UILabel>().text);
		MenuScene.Do("DownStick1");
		Assert.False(stick1.GetChild(1).GetComponent<BoxCollider>().enabled);
		MenuScene.Do("UpStick1");
		MenuScene.Do("UpLeft1");
		Assert.Equal("Stick", Text(Game.TwoPlayersVersus, 0, 1, 0));
		MenuScene.Do("UpTrap");
		// These presses fill Data.Player1 and the arena fields that LoadVersus hands on to
		// gameplay.
		MenuScene.Do("LoadVersus");
		Assert.Equal("Gameplay", EngineHost.LoadedLevel);
		Assert.Equal(2, Data.loadMode);
		Assert.Equal(0, Data.Player1.costume);
		Assert.Equal(BaseWeapon.WeaponType.Stick, Data.Player1.leftHand);
		Assert.Equal(new[] { "96af96", "96af96", "96af96", "96af96", "96af96", "96af96" }, Data.Player1.colors);
		Assert.Equal((GameModes.Mode.Classic, 0, 1), (Data.VersusMapMode, Data.shapemap, Data.mapSpike));
	}

	[Fact]
	public void Boxing_VersusAndCampaign_ArmBothHandsWithGloves()
	{
		LaunchWith(1000);
		MenuScene.Do("TwoPlayers");
		// Three UpArena presses reach Boxing, which turns off the buttons checked below; fighters
		// then get gloves in both hands and costume -1, including every player of every Boxing
		// campaign map.
		MenuScene.Do("UpArena");
		MenuScene.Do("UpArena");
		MenuScene.Do("UpArena");
		Assert.Equal("Boxing", Text(Game.TwoPlayersVersus, 0, 6, 0));
		Assert.False(At(Game.TwoPlayersVersus, 0, 6, 0, 0).GetComponent<BoxCollider>().enabled);
		Assert.False(At(Game.TwoPlayersVersus, 0, 0, 0, 0).GetComponent<BoxCollider>().enabled);
		Assert.False(At(Game.TwoPlayersVersus, 0, 4, 0, 1).GetComponent<BoxCollider>().enabled);
		MenuScene.Do("LoadVersus");
		Assert.Equal(GameModes.Mode.Boxing, Data.VersusMapMode);
		Assert.Equal((BaseWeapon.WeaponType.Boxing, BaseWeapon.WeaponType.Boxing, -1), (Data.Player2.leftHand, Data.Player2.rightHand, Data.Player2.costume));
		Assert.Equal(new Vector2(20, -7), Data.Player2.spawnPosition);
		Assert.All(Data.GameMode[(int)GameModes.Mode.Boxing].listMap.SelectMany(m => m.players), p => Assert.Equal((BaseWeapon.WeaponType.Boxing, BaseWeapon.WeaponType.Boxing, -1), (p.leftHand, p.rightHand, p.costume)));
	}

	[Fact]
	public void Versus_PolygonSawTrap_IsHandedOnAsImpediment()
	{
		LaunchWith(1000);
		MenuScene.Do("TwoPlayers");
		// One UpArena and six UpTrap give the Polygons arena, handed on as shapemap 2 with one
		// impediment, 2.
		MenuScene.Do("UpArena");
		for (int i = 0; i < 6; i++) MenuScene.Do("UpTrap");
		Assert.Equal("Polygons", Text(Game.TwoPlayersVersus, 0, 6, 0).Split(' ')[0]);
		MenuScene.Do("LoadVersus");
		Assert.Equal(2, Data.shapemap);
		Assert.Equal(new[] { 2 }, Data.listimpediment);
	}

	[Fact]
	public void Versus_TrapChoice_ComesBackAsChosenAndIsHandedOnOnce()
	{
		LaunchWith(1000);
		MenuScene.Do("TwoPlayers");
		for (int i = 0; i < 6; i++) MenuScene.Do("UpTrap");
		string trap = Text(Game.TwoPlayersVersus, 0, 7, 0);
		MenuScene.Do("LoadVersus");
		Assert.Equal(new[] { 2 }, Data.listimpediment);
		// back acts as a return from gameplay with StartLoadID 3: the Menu level loads and 1 s
		// runs.
		Action back = () => { Data.StartLoadID = 3; Application.LoadLevel("Menu"); MenuScene.Run(1f); };
		back();
		Assert.Equal(trap, Text(Game.TwoPlayersVersus, 0, 7, 0));
		MenuScene.Do("LoadVersus");
		// The same choice gives [2] again, not a longer list, so the impediment is not added
		// twice.
		Assert.Equal(new[] { 2 }, Data.listimpediment);
		back();
		MenuScene.Do("UpArena");
		MenuScene.Do("LoadVersus");
		Assert.Empty(Data.listimpediment);
		back();
		MenuScene.Do("DownArena");
		for (int i = 0; i < 10; i++) MenuScene.Do("UpTrap");
		MenuScene.Do("LoadVersus");
		Assert.Equal(new[] { 8 }, Data.listimpediment);
	}

	[Fact]
	public void Options()
	{
		LaunchWith(1000);
		GameOptions options = UnityEngine.Object.FindObjectOfType<GameOptions>();
		MenuScene.Do("Options");
		Transform particles = At(Game.OptionsSelect, 0, 3, 0);
		Assert.Equal(("On", Color.green), (particles.GetComponent<UILabel>().text, particles.GetComponent<UILabel>().color));
		// Particles off, joystick to the right (the joystick pref becomes 0) and the next
		// language, index 3, whose labels the test checks in Russian.
		MenuScene.Do("ParticlesOff");
		MenuScene.Do("JoystickRight");
		MenuScene.Do("NextLang");
		Assert.False(options.isOnParticle);
		Assert.Equal(0, PlayerPrefs.GetInt("joystick"));
		Assert.Equal(3, PlayerPrefs.GetInt("oplanguage"));
		Assert.Equal("выкл", particles.GetComponent<UILabel>().text);
		Assert.Equal("1 ИГРОК", Text(Game.StartMenu, 0, 0));
		Assert.Equal("Классическая", Data.GameMode[0].modeName);

		// callresetoptions turns particles on, puts the joystick left and the language back to 0,
		// and the English labels return.
		MenuScene.Do("callresetoptions");
		Assert.True(options.isOnParticle);
		Assert.True(options.isLeftJoyStick);
		Assert.Equal(0, options.getlanguage());
		Assert.Equal("1 PLAYER", Text(Game.StartMenu, 0, 0));

		MenuScene.Do("SoundsOff");
		MenuScene.Do("OffReplay");
		// After Reset sound is on again, yet the replay row still reads Off in red.
		MenuScene.Do("Reset");
		Assert.True(options.isOnSound);
		Assert.Equal(("Off", Color.red), (Text(Game.OptionsSelect, 0, 9, 0), At(Game.OptionsSelect, 0, 9, 0).GetComponent<UILabel>().color));
	}

	[Fact]
	public void Boosters()
	{
		LaunchWith(1200);
		MenuScene.Do("Booster");
		Transform health = At(Game.BoosterSelect, 0, 4, 0, 0);
		Assert.Equal("x1", health.GetChild(1).GetComponent<UILabel>().text);
		Assert.Equal("1000", Text(Game.BoosterSelect, 0, 4, 0, 2, 3, 0, 0));
		// Health costs 500 (1200 to 700) and saves, PersonalInfo201 now starting id-700-2-; at 700
		// gold the deadly booster, priced 1000, is half transparent with its collider off, and
		// buying it does nothing.
		MenuScene.Do("buyHealth");
		Assert.Equal((700L, 2), (Player.gold, Player.HealthBooster));
		Assert.Equal("x2", health.GetChild(1).GetComponent<UILabel>().text);
		Assert.Equal("700", Text(Game.BoosterSelect, 0, 1, 0));
		Assert.StartsWith(Player.id + "-700-2-", PlayerPrefs.GetString("PersonalInfo201"));

		Transform deadly = At(Game.BoosterSelect, 0, 4, 0, 2, 3);
		Assert.False(deadly.GetComponent<BoxCollider>().enabled);
		Assert.Equal(0.5f, deadly.GetComponent<UISprite>().color.a);
		MenuScene.Do("buyDeadly");
		Assert.Equal((700L, 1), (Player.gold, Player.DeadlyBooster));

		UIPanel pages = At(Game.BoosterSelect, 0, 4).GetComponent<UIPanel>();
		for (int i = 0; i < 4; i++) MenuScene.Do("callnextbossterpiece");
		Assert.Equal(764f, pages.clipOffset.x);
		Assert.True(At(Game.BoosterSelect, 1, 0, 1).gameObject.activeSelf);
		// One page back moves the clip offset by 200, from 764 to 564.
		MenuScene.Do("callprevbossterpiece");
		Assert.Equal(564f, pages.clipOffset.x);
	}

	[Fact]
	public void Exit()
	{
		LaunchWith(1000);
		MenuScene.Do("Exit");
		Assert.True(Game.ExitSelect.activeSelf);
		MenuScene.Do("cancelExit");
		Assert.False(Game.ExitSelect.activeSelf);
		MenuScene.Do("Exit");
		MenuScene.Do("confirmExit");
		Assert.True(EngineHost.QuitRequested);
	}

	[Fact]
	public void CoinsForAd()
	{
		LaunchWith(1000);
		// The gift shows an ad and pauses time at scale 0; watching restores 1, pays 50, updates
		// both gold labels and records one ad for today in adsunity.
		string screen = MenuScene.Do("Gift");
		Assert.Contains("Ads: showing an ad", screen);
		Assert.Equal(0f, Time.timeScale);
		MenuScene.Do("watch");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1050, Player.gold);
		Assert.Equal("1050", Text(Game.StartMenu, 3, 2, 0, 0));
		Assert.Equal("1050", Text(Game.StartMenu, 4, 0));
		Assert.Equal(AdDay + ":1", PlayerPrefs.GetString("adsunity"));
	}

	[Fact]
	public void AdRewards_FollowTheDaysCount()
	{
		// The stored count for today decides the pay: count 4 watched pays 10, count 0 skipped
		// pays 10, count 4 skipped pays 5.
		foreach (var (count, end, pay) in new[] { ("4", "watch", 10), ("0", "skip", 10), ("4", "skip", 5) })
		{
			LaunchWith(1000);
			PlayerPrefs.SetString("adsunity", AdDay + ":" + count);
			Launch(false);
			MenuScene.Do("UnityAds");
			MenuScene.Do(end);
			Assert.Equal(1000 + pay, Player.gold);
		}
		// A stored day other than today leaves the day's count at 0.
		Launch(false, () => PlayerPrefs.SetString("adsunity", "20001:7"));
		Assert.Equal(0, AdManager.Instance.numbercalladsunity);
	}

	[Fact]
	public void CoinShop()
	{
		LaunchWith(1000);
		MenuScene.Do("callshopcoins");
		Assert.True(Game.PanelShopCoins.activeSelf);
		// Asking for pack 1 only logs the purchase request; gold changes only when a purchase
		// succeeds.
		string screen = MenuScene.Do("pack 1");
		Assert.Contains("Billing: purchase of stickmanheroes_warriors3_099 asked; not paid", screen);
		Assert.Equal(1000, Player.gold);
		MenuScene.Do("callvisible");
		Assert.False(Game.PanelShopCoins.activeSelf);
	}

	[Fact]
	public void CoinShop_PaidPurchase_AddsThePackAndSaves()
	{
		LaunchWith(1000);
		MenuScene.Do("callshopcoins");
		// The private static event field is read by reflection and invoked as if the store
		// reported success; it holds null, and the call throws, unless a handler has subscribed by
		// then. Pack 299 adds 11000 (1000 to 12000) and saves.
		FieldInfo succeeded = typeof(OpenIABEventManager).GetField("purchaseSucceededEvent", BindingFlags.Static | BindingFlags.NonPublic);
		((Action<Purchase>)succeeded.GetValue(null))(new Purchase { Sku = "stickmanheroes_warriors3_299" });
		Assert.Equal(12000, Player.gold);
		Assert.StartsWith(Player.id + "-12000-", PlayerPrefs.GetString("PersonalInfo201"));
	}

	[Fact]
	public void StoreLinksReplayBannerAndAnalytics()
	{
		LaunchWith(1000);
		// Rate and MoreGames each open a store page; Options hides the banner and the start menu
		// shows it again, each screen reported to analytics.
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.arenagame", MenuScene.Do("Rate"));
		Assert.Contains("OpenURL: https://play.google.com/store/apps/developer?id=Sample+Games", MenuScene.Do("MoreGames"));
		Assert.Contains("Everyplay: replay recorder shown", MenuScene.Do("Replay"));
		string options = MenuScene.Do("Options");
		Assert.Contains("Banner: hidden", options);
		Assert.Contains("Analytics: screen Options", options);
		string start = MenuScene.Do("callStartMenu");
		Assert.Contains("Banner: shown", start);
		Assert.Contains("Analytics: screen Start Menu", start);
	}
}
