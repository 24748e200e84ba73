// The host's part of the menu scene: it builds the objects, components and child order that the
// menu scripts look up (what the Unity scene and its prefabs hold), turns typed commands into the
// clicks a player would make, runs frames, and shows what the screen holds.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Every member is static, so there is one menu per process. Build is the registered builder and
/// fills the fields below, which Do, Screen and HandOff then read, so call those only after the
/// scene has loaded.
/// </summary>
public static class MenuScene
{
	/// <summary>
	/// Each entry gets one shop button, named by it and made in this order as the first children of
	/// PanelShopCoins, so "pack 1" clicks the first entry and "pack 8" the last.
	/// </summary>
	public static readonly string[] Skus =
	{
		"stickmanheroes_warriors3_099", "stickmanheroes_warriors3_299", "stickmanheroes_warriors3_599", "stickmanheroes_warriors3_999",
		"stickmanheroes_warriors3_2999", "stickmanheroes_warriors3_4999", "stickmanheroes_warriors3_7999", "stickmanheroes_warriors3_9999"
	};
	/// <summary>
	/// Boosters and BoosterTexts run in parallel and must keep one length and order. Item i is
	/// named Boosters[i], its buy button sends "buy" plus that name (for example buyHealth), and
	/// its description label fills the language field BoosterTexts[i].
	/// </summary>
	private static readonly string[] Boosters = { "Health", "Strength", "Deadly", "Shield", "Weapon" };
	private static readonly string[] BoosterTexts = { "descboosterhead", "descboosterstrength", "descboosterdeadly", "descboostershield", "descboosterweapon" };
	/// <summary>
	/// Slides and SlideTexts run in parallel, and each pair makes one row of TwoPlayersVersus whose
	/// arrows send "Up" and "Down" plus the name, such as UpStick1. The null text of Trap makes Row
	/// write the title "Trap:" instead of filling a language field.
	/// </summary>
	private static readonly string[] Slides = { "Stick1", "Left1", "Right1", "Stick2", "Left2", "Right2", "Arena", "Trap" };
	private static readonly string[] SlideTexts = { "p1stickmanname", "p1weaponleft", "p1weaponright", "p2stickmanname", "p2weaponleft", "p2weaponright", "areaname", null };

	/// <summary>
	/// This object will carry MenuGame. Button makes it every button's default target, so it is
	/// assigned before the first Button call.
	/// </summary>
	private static GameObject menu;
	/// <summary>
	/// Top-level panels in build order. Shown and Screen look only under these, so an object not
	/// made by Panel never appears and can't be clicked by name.
	/// </summary>
	private static readonly List<GameObject> panels = new List<GameObject>();
	/// <summary>
	/// Maps a language field name to its label. Text and Row fill it, and the end of Build copies
	/// it into MenuSceneTextLanguage; a repeated name keeps the last label.
	/// </summary>
	private static readonly Dictionary<string, UILabel> texts = new Dictionary<string, UILabel>();

	/// <summary>
	/// Null until Build has run, and set only after every panel and prefab is in place.
	/// </summary>
	public static MenuGame Game { get; private set; }

	/// <summary>Loads the menu scene as the engine would at launch and runs its first second.</summary>
	public static void Start()
	{
		// The builder must be registered before the load asks for the scene named "Menu".
		EngineHost.RegisterScene("Menu", Build);
		Application.LoadLevel("Menu");
		// Runs about fifty 20 ms frames, so the menu scripts' Start and first updates have run
		// before the first screen is shown.
		Run(1f);
	}

	private static void Build()
	{
		// Cleared because Build runs again on every load of the menu, and old entries would point
		// at the previous scene's objects.
		panels.Clear();
		texts.Clear();
		new GameObject("GameOptions").AddComponent<GameOptions>();
		new GameObject("Player").AddComponent<Player>();
		new GameObject("GameData").AddComponent<GameData>();
		new GameObject("PurchaseInappHandler").AddComponent<PurchaseInappHandler>();
		GoogleAnalyticsV3 analytics = new GameObject("GoogleAnalytics").AddComponent<GoogleAnalyticsV3>();
		menu = new GameObject("MenuGame");

		GameObject start = Panel("StartMenu");
		Text(Button(start, "OnePlayerButton", "OnePlayer"), "oneplayer");
		Text(Button(start, "TwoPlayersButton", "TwoPlayers"), "twoplayers");
		Text(Button(start, "BoostersButton", "Booster"), "booster");
		GameObject bar = Node(start, "TopBar");
		Button(bar, "OptionsButton", "Options");
		Button(bar, "ExitButton", "Exit");
		// The path is TopBar/Gold/ShopButton/GoldLabel, so the amount is a child of the button
		// that sends callshopcoins.
		Label(Button(Node(bar, "Gold"), "ShopButton", "callshopcoins"), "GoldLabel");
		Label(Node(start, "CoinCounter"), "GoldLabel");
		Button(start, "GiftButton", "Gift");
		Button(start, "FreeCoinsButton", "UnityAds");
		Button(start, "RateButton", "Rate");
		Button(start, "MoreGamesButton", "MoreGames");
		Button(start, "ReplayButton", "Replay");
		// AdManager sits on the StartMenu panel, so frames run it only while that panel is active.
		start.AddComponent<AdManager>();

		GameObject modes = Panel("GameModeChooser");
		// ScrollView must stay the panel's first child and Grid its first child. Drag reads child
		// 0, and "campaign n" clicks child n-1 of child 0 of child 0.
		GameObject view = Node(modes, "ScrollView");
		view.AddComponent<UIScrollView>();
		view.AddComponent<UIPanel>();
		Node(view, "Grid").AddComponent<UICenterOnChild>();
		// Starts hidden, and Shown skips inactive objects, so YesButton and NoButton can be typed
		// only once the dialog is active.
		GameObject confirm = Node(Node(modes, "Dialogs"), "ConfirmBuy");
		Text(confirm, "dialogcomfirmunlockmode");
		Button(confirm, "YesButton", "ConfirmBuy");
		Button(confirm, "NoButton", "CloseBuy");
		confirm.SetActive(false);
		// This sends OnePlayer, like StartMenu's OnePlayerButton. A typed OnePlayer clicks the
		// first match among the active panels, and StartMenu is listed first.
		Button(modes, "BackButton", "OnePlayer");
		Label(Node(modes, "Gold"), "GoldLabel");

		// levels is the Box, not the panel, and MenuGame's LevelChooser gets its parent.
		// BackButton must stay the first child so that Grid is child 1, where "level n" looks.
		GameObject levels = Node(Panel("LevelChooser"), "Box");
		Button(levels, "BackButton", "callGameModeChooser");
		Node(levels, "Grid").AddComponent<UIPanel>();
		Button(levels, "HomeButton", "callStartMenu");
		Label(Node(levels, "Header"), "CampaignName");

		// Child order: ContinueButton 0, SelectLevelButton 1, EndlessButton 2, title 3, BackButton
		// 4, Space 5, BoostersButton 6, Gold 7.
		GameObject one = Panel("OnePlayerSelect");
		GameObject cont = Button(one, "ContinueButton", "ClickContinue");
		Label(cont, "LevelLabel");
		Text(cont, "continue1playermode");
		// Typed commands are function names, so this button is clicked by typing CickSelectLevel
		// as written.
		Text(Button(one, "SelectLevelButton", "CickSelectLevel"), "selectlevel1playermode");
		GameObject endless = Button(one, "EndlessButton", "ClickEndless");
		Label(endless, "BestLabel");
		Text(endless, "endless1playermode");
		Text(one, "title1playermode");
		Button(one, "BackButton", "callStartMenu");
		Node(one, "Space"); // the ad buttons live on StartMenu, where AdManager is; the gold stays child 7
		Button(one, "BoostersButton", "Booster");
		Label(Node(one, "Gold"), "GoldLabel");

		GameObject versus = Panel("TwoPlayersVersus");
		// Under Rows, the eight slide rows are children 0 to 7, then BackButton 8 and StartButton
		// 9.
		GameObject rows = Node(versus, "Rows");
		for (int i = 0; i < Slides.Length; i++)
		{
			// For i = 0 this makes row Stick1, with its title in field p1stickmanname and arrows
			// UpStick1 and DownStick1.
			Row(rows, Slides[i], SlideTexts[i], "Up" + Slides[i], "Down" + Slides[i]);
		}
		Button(rows, "BackButton", "callStartMenu");
		Label(Button(rows, "StartButton", "LoadVersus"), "StartLabel");
		Text(versus, "title2playervesus");

		// options is the Rows node, and OptionsSelect gets its parent panel. Children run: title
		// 0, ResetButton 1, CancelButton 2, the five rows 3 to 7, BackButton 8, and the Replay row
		// 9.
		GameObject options = Node(Panel("OptionsSelect"), "Rows");
		Text(options, "titleoption");
		Button(options, "ResetButton", "Reset");
		Button(options, "CancelButton", "callresetoptions");
		Row(options, "Particles", "particeloptions", "ParticlesOn", "ParticlesOff");
		Row(options, "Sounds", "soundoptions", "SoundsOn", "SoundsOff");
		Row(options, "Music", "musicoptions", "MusicOn", "MusicOff");
		Row(options, "Joystick", "joysticksadeoption", "JoystickLeft", "JoystickRight");
		Row(options, "Language", "languageoption", "NextLang", "PrevLang");
		Button(options, "BackButton", "callStartMenu");
		Row(options, "Replay", "replaylb", "OnReplay", "OffReplay");

		GameObject boosters = Panel("BoosterSelect");
		GameObject box = Node(boosters, "Box");
		Text(box, "titlebosster");
		Label(Node(box, "Gold"), "GoldLabel");
		Text(box, "clickonicontobuy");
		Button(box, "BackButton", "callStartMenu");
		GameObject pages = Node(box, "ScrollView");
		pages.AddComponent<UIScrollView>();
		// The clip offset of 36 and the position of -36 cancel out (-36 + 36 = 0), so the visible
		// window stays over the Box while the content sits 36 to the left.
		pages.AddComponent<UIPanel>().clipOffset = new Vector2(36, 0);
		pages.transform.localPosition = new Vector3(-36, 0, 0);
		GameObject grid = Node(pages, "Grid");
		for (int i = 0; i < Boosters.Length; i++)
		{
			// Each item holds Icon 0, Count 1, the description label 2 and BuyButton 3; the
			// button's Price child holds PriceLabel.
			GameObject item = Node(grid, Boosters[i]);
			Node(item, "Icon");
			Label(item, "Count");
			Text(item, BoosterTexts[i]);
			GameObject buy = Button(item, "BuyButton", "buy" + Boosters[i]);
			buy.AddComponent<UISprite>();
			Label(Node(buy, "Price"), "PriceLabel");
		}
		GameObject arrows = Node(Node(boosters, "Nav"), "Arrows");
		Button(arrows, "NextButton", "callnextbossterpiece");
		// PrevButton starts hidden, so at first only the next arrow can be clicked.
		Button(arrows, "PrevButton", "callprevbossterpiece").SetActive(false);

		GameObject exit = Panel("ExitSelect");
		Text(exit, "titlecomfirmexit");
		Text(exit, "contentcomfirmexit");
		Text(Button(exit, "CancelButton", "cancelExit"), "cancelcomfirmexit");
		Button(exit, "ConfirmButton", "confirmExit");

		GameObject daily = Panel("DailyReward");
		GameObject days = Node(daily, "Days");
		for (int i = 1; i <= 5; i++)
		{
			GameObject day = Node(days, "Day" + i);
			// An alpha below 1 makes Screen show each day as "(dim)". White with full red and
			// green is reported as none of grey, red or green.
			day.AddComponent<UISprite>().color = new Color(1, 1, 1, 0.49019608f);
			Text(day, "day" + i);
		}
		Text(daily, "titledailyreward");
		Text(Button(daily, "CollectButton", "CollectReward"), "collect");
		// Hidden from the start, so CollectButton can't be typed until the panel is activated.
		daily.SetActive(false);

		GameObject shop = Panel("PanelShopCoins");
		foreach (string sku in Skus)
		{
			// The pack buttons and CloseButton send to the shop panel, where addmorecoin sits,
			// rather than to menu.
			Button(shop, sku, "buycoin").GetComponent<UIButtonMessage>().target = shop;
		}
		Button(shop, "CloseButton", "callvisible").GetComponent<UIButtonMessage>().target = shop;
		shop.AddComponent<addmorecoin>();
		shop.SetActive(false);

		// The LevelChooser and OptionsSelect fields take the panels, which are the parents of the
		// Box and Rows nodes kept above.
		MenuGame game = menu.AddComponent<MenuGame>();
		game.googleanalytics = analytics;
		game.StartMenu = start;
		game.GameModeChooser = modes;
		game.LevelChooser = levels.transform.parent.gameObject;
		game.OnePlayerSelect = one;
		game.OptionsSelect = options.transform.parent.gameObject;
		game.BoosterSelect = boosters;
		game.ExitSelect = exit;
		game.DailyReward = daily;
		game.TwoPlayersVersus = versus;
		game.PanelShopCoins = shop;
		game.GameModeItem = ModeItemPrefab();
		game.LevelItem = LevelItemPrefab();
		// Thirteen sprites named mode0 to mode12; only their names are set.
		game.spr = Enumerable.Range(0, 13).Select(i => new Sprite { name = "mode" + i }).ToArray();
		Game = game;

		MenuSceneTextLanguage language = menu.AddComponent<MenuSceneTextLanguage>();
		foreach (KeyValuePair<string, UILabel> pair in texts)
		{
			// GetField finds only public fields and gives null for a name it lacks, which would
			// make SetValue throw. So every key in texts must be a public field of
			// MenuSceneTextLanguage.
			typeof(MenuSceneTextLanguage).GetField(pair.Key).SetValue(language, pair.Value);
		}
	}

	private static GameObject ModeItemPrefab()
	{
		GameObject item = new GameObject("GameModeItem");
		EngineHost.MarkPrefab(item);
		// Image is child 0 and holds the sprite, Name and Stars/StarsLabel. Lock is child 1 and
		// Price child 2, with CoinIcon under PriceLabel.
		GameObject image = Node(item, "Image");
		image.AddComponent<UI2DSprite>();
		Label(image, "Name");
		Label(Node(image, "Stars"), "StarsLabel");
		Node(item, "Lock").AddComponent<UISprite>();
		Node(Label(Node(item, "Price"), "PriceLabel").gameObject, "CoinIcon");
		item.AddComponent<BoxCollider>();
		item.AddComponent<UIButtonMessage>().functionName = "callLevelChooser";
		item.AddComponent<GameModeItem>();
		return item;
	}

	private static GameObject LevelItemPrefab()
	{
		GameObject item = new GameObject("LevelItem");
		EngineHost.MarkPrefab(item);
		// LevelItem reads Number as child 0, Stars as child 1 and Lock as child 2. With star 2,
		// setItem keeps Star1 and Star2 at alpha 1 and dims Star3 to 0.3; with -1 it disables the
		// collider, hides Stars and shows Lock.
		Label(item, "Number");
		GameObject stars = Node(item, "Stars");
		for (int i = 1; i <= 3; i++)
		{
			Node(stars, "Star" + i).AddComponent<UISprite>();
		}
		Node(item, "Lock").AddComponent<UISprite>();
		item.AddComponent<BoxCollider>();
		item.AddComponent<UIButtonMessage>().functionName = "LoadGamePlay";
		item.AddComponent<LevelItem>();
		return item;
	}

	private static GameObject Panel(string name)
	{
		// A root with no parent; only objects made here are walked by Shown and Screen.
		GameObject panel = new GameObject(name);
		panels.Add(panel);
		return panel;
	}

	private static GameObject Node(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		// A child's index is the order in which it was added to its parent, and the lookups by
		// index rely on that.
		go.transform.parent = parent.transform;
		return go;
	}

	private static UILabel Label(GameObject parent, string name)
	{
		return Node(parent, name).AddComponent<UILabel>();
	}

	private static void Text(GameObject parent, string field)
	{
		texts[field] = Label(parent, field);
	}

	private static GameObject Button(GameObject parent, string name, string function)
	{
		GameObject go = Node(parent, name);
		// Every button gets a collider because Click reports a button whose collider is disabled
		// instead of sending to it.
		go.AddComponent<BoxCollider>();
		UIButtonMessage message = go.AddComponent<UIButtonMessage>();
		// The shop buttons overwrite this target afterwards.
		message.target = menu;
		message.functionName = function;
		return go;
	}

	/// <summary>A row with its title, and its value label whose children are the two arrows.</summary>
	private static void Row(GameObject parent, string name, string field, string first, string second)
	{
		GameObject row = Node(parent, name);
		// The title is the row's own label. Value is its only child and holds both arrows, each
		// named after the message it sends and carrying a label.
		UILabel title = row.AddComponent<UILabel>();
		if (field != null) texts[field] = title;
		else title.text = name + ":";
		UILabel value = Label(row, "Value");
		Button(value.gameObject, first, first).AddComponent<UILabel>();
		Button(value.gameObject, second, second).AddComponent<UILabel>();
	}

	/// <summary>Runs frames of 20 ms for the given seconds.</summary>
	public static void Run(float seconds)
	{
		// Time is summed in float steps of 0.02, so 1 second gives about 50 frames, and zero or
		// negative seconds run none.
		for (float t = 0f; t < seconds; t += 0.02f)
		{
			EngineHost.Step(0.02f);
		}
	}

	/// <summary>Does what one typed command says, as the player would, and lets a second pass.</summary>
	public static string Do(string command)
	{
		// A blank command skips the switch but still runs a second and returns the screen.
		string[] words = command.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		string note = string.Empty;
		if (words.Length > 0)
		{
			// Turns the typed 1-based number into an index: "campaign 3" gives 2. A missing or
			// non-numeric number gives -1, which Child turns into null.
			int n = words.Length > 1 && int.TryParse(words[1], out int v) ? v - 1 : -1;
			// While an ad is up, any other command returns at once, without running a second.
			if (Advertisement.isShowing && words[0] != "watch" && words[0] != "skip" && words[0] != "wait")
			{
				return "(an ad covers the screen: only watch, skip or wait)\n" + Screen();
			}
			switch (words[0])
			{
			case "campaign":
				note = Click(Child(Game.GameModeChooser.transform.GetChild(0).GetChild(0), n), command);
				break;
			case "level":
				note = Click(Child(Game.LevelChooser.transform.GetChild(0).GetChild(1), n), command);
				break;
			case "pack":
				// An index past the packs becomes -1, so "pack 9" can't reach CloseButton, which
				// is child 8.
				note = Click(Child(Game.PanelShopCoins.transform, n < Skus.Length ? n : -1), command);
				break;
			case "drag":
				Drag(words.Length > 1 && float.TryParse(words[1], out float dx) ? dx : 0f);
				break;
			case "watch":
				Advertisement.End(ShowResult.Finished);
				break;
			case "skip":
				Advertisement.End(ShowResult.Skipped);
				break;
			case "wait":
				// Together with the second run below, a bare "wait" advances two seconds.
				Run(words.Length > 1 && float.TryParse(words[1], out float s) ? s : 1f);
				break;
			default:
				// Any other word is taken as a function name. The first active button that sends
				// it is clicked, searching panel by panel and depth-first within each; if none
				// matches, the note says there is nothing to click.
				note = Click(Shown().FirstOrDefault(go => go.GetComponent<UIButtonMessage>() != null && go.GetComponent<UIButtonMessage>().functionName == words[0]), command);
				break;
			}
		}
		// Every command ends with a second of frames, so whatever the click started has run before
		// the screen is read.
		Run(1f);
		return note + Screen();
	}

	private static GameObject Child(Transform parent, int index)
	{
		// Gives null for a null parent, a negative index, or an index past the last child.
		return parent != null && index >= 0 && index < parent.childCount ? parent.GetChild(index).gameObject : null;
	}

	private static string Click(GameObject button, string command)
	{
		if (button == null || !button.activeInHierarchy) return "(nothing to click for '" + command + "' on this screen)\n";
		BoxCollider collider = button.GetComponent<BoxCollider>();
		// Locked level buttons end here, since LevelItem disables their collider.
		if (collider != null && !collider.enabled) return "(" + button.name + " is disabled)\n";
		// OnClick goes to the button's own object, whose UIButtonMessage sends functionName to its
		// target.
		button.SendMessage("OnClick");
		return string.Empty;
	}

	/// <summary>Drags the campaign list by dx, as a finger would, and lets go.</summary>
	private static void Drag(float dx)
	{
		Transform view = Game.GameModeChooser.transform.GetChild(0);
		UIScrollView scroll = view.GetComponent<UIScrollView>();
		// Both delegates must be assigned before a drag, since calling a null delegate throws.
		scroll.onDragStarted();
		view.localPosition = new Vector3(view.localPosition.x + dx, view.localPosition.y, view.localPosition.z);
		// One frame between start and finish lets the scripts see the moved view before the drag
		// ends.
		EngineHost.Step(0.02f);
		scroll.onDragFinished();
	}

	private static IEnumerable<GameObject> Shown()
	{
		return panels.Where(p => p && p.activeSelf).SelectMany(p => Descendants(p.transform));
	}

	private static IEnumerable<GameObject> Descendants(Transform t)
	{
		for (int i = 0; i < t.childCount; i++)
		{
			// An inactive child is skipped with its whole subtree, even if its own children are
			// active.
			if (!t.GetChild(i).gameObject.activeSelf) continue;
			yield return t.GetChild(i).gameObject;
			foreach (GameObject go in Descendants(t.GetChild(i))) yield return go;
		}
	}

	/// <summary>The active panels with their labels and buttons, then what the stand-ins printed.</summary>
	public static string Screen()
	{
		StringBuilder sb = new StringBuilder();
		foreach (GameObject panel in panels.Where(p => p && p.activeSelf))
		{
			sb.AppendLine("== " + panel.name + " ==");
			foreach (GameObject go in Descendants(panel.transform))
			{
				string line = Describe(go);
				if (line != null) sb.AppendLine("  " + line);
			}
		}
		foreach (string line in EngineHost.Printed) sb.AppendLine("  > " + line);
		// Cleared after reading, so each printed line appears on only one screen.
		EngineHost.Printed.Clear();
		return sb.ToString();
	}

	private static string Describe(GameObject go)
	{
		UIWidget widget = go.GetComponent<UIWidget>();
		UIButtonMessage button = go.GetComponent<UIButtonMessage>();
		if (widget == null && button == null) return null;
		// A line reads like "TopBar/OptionsButton [Options]", then adds the text, a colour,
		// "(dim)" and "(disabled)" where they apply.
		StringBuilder sb = new StringBuilder(go.transform.parent.name + "/" + go.name);
		if (button != null) sb.Append(" [" + button.functionName + "]");
		if (widget is UILabel label && label.text.Length > 0) sb.Append(": " + label.text.Replace("\n", " / "));
		if (widget != null)
		{
			Color c = widget.color;
			// Checked in this order, so black (0,0,0) reads as grey and pure red (1,0,0) as red.
			if (c.r == c.g && c.g == c.b && c.r < 1f) sb.Append(" (grey)");
			else if (c.g == 0f) sb.Append(" (red)");
			else if (c.r == 0f) sb.Append(" (green)");
			if (c.a < 1f) sb.Append(" (dim)");
		}
		BoxCollider collider = go.GetComponent<BoxCollider>();
		if (collider != null && !collider.enabled) sb.Append(" (disabled)");
		return sb.ToString();
	}

	/// <summary>What the menu hands the gameplay scene it asked for.</summary>
	public static string HandOff()
	{
		GameData data = UnityEngine.Object.FindObjectOfType<GameData>();
		StringBuilder sb = new StringBuilder("Scene requested: " + EngineHost.LoadedLevel + "\n");
		sb.AppendLine("GameData: loadMode " + data.loadMode + ", mode " + data.OpenModeIndex + ", map " + data.OpenMapIndex);
		// The versus details and both fighters are printed only for loadMode 2.
		if (data.loadMode == 2)
		{
			sb.AppendLine("Versus: " + data.VersusMapMode + ", shapemap " + data.shapemap + ", mapSpike " + data.mapSpike + ", impediments [" + string.Join(",", data.listimpediment) + "]");
			foreach (StickManDesc p in new[] { data.Player1, data.Player2 })
			{
				sb.AppendLine(p.name + ": costume " + p.costume + ", left " + p.leftHand + ", right " + p.rightHand + ", at " + p.spawnPosition + ", colours " + string.Join(" ", p.colors));
			}
		}
		return sb.ToString();
	}
}
