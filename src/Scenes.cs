/*
 * Each level gets a camera, an inactive Prefabs root for templates that scripts clone, and its own
 * SoundFxManager before its own objects. Public fields are filled directly and private ones
 * through SetField. Host runs these builders while a level loads, when Refresh sends no Awake or
 * OnEnable, so every reference is in place before any script wakes; the new roots are woken only
 * after the builder returns.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// The two levels, "Main Menu" and "Game Play", laid out as their scene files would: objects, components,
// references, and each button wired to the method that its name says.
public static class Scenes 
{
	/// <summary>
	/// One entry per theme tile, in Themes order, so its length sets how many tiles MainMenu
	/// builds; each tile's lock button passes its own entry to MainMenuPopup.ShowPopup.
	/// </summary>
	private static readonly int[] themeCredits = { 0, 50000, 100000, 250000 };
	/// <summary>
	/// One pay line per space-separated group, in line-number order, 25 in all; each digit is the
	/// row on one reel, read by LineManager.GetSlotItem as slotItems[reel * 3 + digit], so "01210"
	/// becomes rows {0, 1, 2, 1, 0}.
	/// </summary>
	private static readonly string payLines = "11111 00000 22222 01210 21012 00100 22122 10001 12221 01010 21212 10101 12121 " +
		"01110 21112 11011 11211 00200 22022 02020 20202 01011 21211 10110 12112";

	public static void MainMenu()
	{
		Make("Main Camera", null).AddComponent<Camera>();
		Transform prefabs = Make("Prefabs", null).transform;
		// Inactive, so a template under it never gets Awake or Start; a clone made from one is a
		// new root, made active, and wakes on its own.
		prefabs.gameObject.SetActive(false);
		SoundFx();
		// Only when AppsFlyerHandler.Ins finds none, so a return to the menu adds no second
		// analytics object while the first one remains.
		if (AppsFlyerHandler.Ins == null)
		{
			GameObject analytics = Make("AppsFlyerHandler", null);
			analytics.AddComponent<AppsFlyerHandler>();
			analytics.AddComponent<FirebaseHandler>();
		}
		Make("ChartboostHandler", null).AddComponent<ChartboostHandler>();

		MainScreen main = Make("MainScreen", null).AddComponent<MainScreen>();
		Transform canvas = main.transform;
		main.totalCoinText = Label("TotalCoins", canvas, "0");
		main.resetButton = Make("Reset", canvas);
		main.rateMeCount = 5;
		main.rateMePanel = Make("RateMePanel", canvas);
		Label("RateMeText", main.rateMePanel.transform, "Enjoying the game? Rate us!");
		MakeButton("Rate", main.rateMePanel.transform, go => main.OnRateMeButtonClick());
		MakeButton("Later", main.rateMePanel.transform, go => main.rateMePanel.SetActive(false));
		main.rateMePanel.SetActive(false);

		main.CustomAdManagerPref = Make("CustomAdManager", prefabs);
		main.CustomAdManagerPref.AddComponent<DntDestroyOnLoad>();
		// One entry is enough, since CustomAdManager shows only ads[0].
		main.CustomAdManagerPref.AddComponent<CustomAdManager>().ads = new[] { new PopupClass { popupType = PopupType.Game, AdTexture = new Texture2D(1, 1), ClickUrl = "https://example.com/more-games" } };
		main.InAppManagerPref = Make("InAppManager", prefabs);
		main.InAppManagerPref.AddComponent<DntDestroyOnLoad>();
		main.InAppManagerPref.AddComponent<InAppManager>();
		main.storeScreenPopupPrefab = Store(canvas);

		MainMenuPopup popup = Make("MainMenuPopup", canvas).AddComponent<MainMenuPopup>();
		Transform panel = Make("Panel", popup.transform).transform;
		popup.textPopup = Label("PopupText", panel, "");
		MakeButton("PopupClose", panel, go => popup.gameObject.SetActive(false));
		popup.gameObject.SetActive(false);

		Transform[] themes = new Transform[themeCredits.Length];
		for (int i = 0; i < themes.Length; i++)
		{
			// Copied into a local so each lambda captures this tile's value; capturing i would
			// read it after the loop, when it is 4, past the array's end.
			int credit = themeCredits[i];
			GameObject tile = MakeButton("btn_theme_" + (i + 1), canvas, go => main.OnThemeButtonPressed(go.transform));
			ThemeItem item = tile.AddComponent<ThemeItem>();
			item.myTheme = (Themes)(i + 1);
			item.myItemIndex = i + 1;
			// A button of its own under the tile, so clicking the lock runs only ShowPopup:
			// Host.Click invokes just the clicked object's Button.
			item.lockImage = MakeButton("img_lock", tile.transform, go => popup.ShowPopup(credit));
			item.lockImage.AddComponent<Text>().text = "Theme " + (i + 1) + " locked";
			item.popup = popup;
			item.ratePopup = main.rateMePanel;
			// Host.Click also sends OnMouseUpAsButton to the tile, so a tile click runs
			// OnThemeButtonPressed and, through MyButtonScript, sends OnButtonClicked to the
			// tile's scripts.
			tile.AddComponent<MyButtonScript>();
			themes[i] = tile.transform;
		}
		SetField(main, "MyThemeObjects", themes);

		// These handlers take the clicked GameObject and fit Action<GameObject> directly; the
		// others take no argument and are wrapped in lambdas.
		MakeButton("Buy", canvas, main.OnBuyButtonPressed);
		MakeButton("WatchVideo", canvas, main.OnWatchVideoButtonPressed);
		MakeButton("UnlockAll", canvas, main.OnUnlockAllButtonPressed);
		MakeButton("MoreGames", canvas, go => main.OnMoreGamesButtonClick());

		AdPopup adPopup = Make("AdPopup", canvas).AddComponent<AdPopup>();
		adPopup.OpacImage = Make("OpacImage", canvas);
		adPopup.AdButton = MakeButton("AdButton", adPopup.transform, go => adPopup.AdButton_OnClick()).GetComponent<Button>();
		adPopup.AdButton.gameObject.AddComponent<RawImage>();
		adPopup.CloseButton = MakeButton("CloseButton", adPopup.transform, go => adPopup.CloseButton_OnClick()).GetComponent<Button>();
		Label("AdText", adPopup.transform, "Try our other games");
	}

	public static void GamePlay()
	{
		Camera camera = Make("Main Camera", null).AddComponent<Camera>();
		Transform prefabs = Make("Prefabs", null).transform;
		prefabs.gameObject.SetActive(false);
		SoundFx();

		GameObject canvas = Make("Canvas", null);
		CanvasScaleSetter scaleSetter = canvas.AddComponent<CanvasScaleSetter>();
		SetField(scaleSetter, "scaler", canvas.AddComponent<CanvasScaler>());
		SetField(scaleSetter, "camera", camera);
		Make("Guide", canvas.transform).AddComponent<DestroyOnLoad>();

		GUIManager gui = Make("GUIManager", canvas.transform).AddComponent<GUIManager>();
		gui.guiCamera = camera;
		gui.enabledLineText = Label("Lines", gui.transform, "");
		gui.betAmountText = Label("BetPerLine", gui.transform, "");
		gui.totalBetAmountText = Label("TotalBet", gui.transform, "0");
		gui.winingAmountText = Label("Win", gui.transform, "");
		gui.totalCoinText = Label("TotalCoins", gui.transform, "");
		gui.perLineWinText = Label("LineInfo", gui.transform, "");

		gui.specialPackPrefeb = Make("SpecialPack", prefabs);
		Label("SpecialPackText", gui.specialPackPrefeb.transform, "Not enough coins: get the special pack!");
		Make("Rays", gui.specialPackPrefeb.transform).AddComponent<RayRotationScript>();

		PayTablePopupScript payTable = Make("PayTablePopup", gui.transform).AddComponent<PayTablePopupScript>();
		payTable.transform.localPosition = new Vector3(0, 10, 0);
		payTable.payTableInfo = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			payTable.payTableInfo[i] = Label("PayTablePage" + (i + 1), payTable.transform, "Pay table page " + (i + 1) + " of 3").gameObject;
		}
		payTable.NextUiButtonGo = MakeButton("Next", payTable.transform, go => payTable.NextButtonClicked());
		payTable.PreviousUiButtonGo = MakeButton("Previous", payTable.transform, go => payTable.PreviousButtonClicked());
		MakeButton("PayTableClose", payTable.transform, go => payTable.CloseButtonClicked());
		payTable.gameObject.SetActive(false);
		gui.NewpayTablePopupPrefab = payTable.gameObject;
		gui.storeScreenPopupPrefab = Store(gui.transform);

		gui.AllGuiButton = new[] {
			MakeButton("Spin", gui.transform, go => gui.OnSpinButtonClicked()),
			MakeButton("BetPlus", gui.transform, go => gui.OnBetPlusButtonClicked()),
			MakeButton("BetMinus", gui.transform, go => gui.OnBetMinusButtonClicked()),
			MakeButton("LinePlus", gui.transform, go => gui.OnLinePlusButtonClicked()),
			MakeButton("LineMinus", gui.transform, go => gui.OnLineMinusButtonClicked()),
			MakeButton("MaxLine", gui.transform, go => gui.OnMaxLineButtonClicked()),
			MakeButton("PayTable", gui.transform, go => gui.OnPayTableButtonClicked()),
			MakeButton("Buy", gui.transform, go => gui.OnBuyButtonClicked()),
			MakeButton("WatchVideo", gui.transform, go => gui.onWatchVideoRewardedClicked()),
			MakeButton("Back", gui.transform, go => gui.BackButtonClicked())
		};

		SlotManager slots = Make("SlotManager", null).AddComponent<SlotManager>();
		// One clip per pay-table row, so every symbol SpinButtonClicked can draw has a sound; all
		// 15 slots share this one array.
		AudioClip[] symbolSounds = new AudioClip[LineManager.symbolPays.GetLength(0)];
		for (int i = 0; i < symbolSounds.Length; i++)
		{
			symbolSounds[i] = new AudioClip();
		}
		slots.slotItems = new SlotItem[15];
		for (int i = 0; i < 15; i++)
		{
			// Slot i is reel i / 3, row i % 3: slot 7 is named Reel3Row2 and is what GetSlotItem
			// returns for reel 2, row 1, since 2 × 3 + 1 = 7.
			GameObject symbol = Make("Reel" + (i / 3 + 1) + "Row" + (i % 3 + 1), slots.transform);
			symbol.AddComponent<AudioSource>();
			slots.slotItems[i] = symbol.AddComponent<SlotItem>();
			slots.slotItems[i].audios = symbolSounds;
			// SlotManager reaches the effects with GetComponent on each SlotItem's object, so both
			// must sit on the same object.
			symbol.AddComponent<SlotItemEffects>().mySlotItemScript = slots.slotItems[i];
		}

		LineManager lines = Make("LineManager", null).AddComponent<LineManager>();
		LineColors colors = Make("LineColors", null).AddComponent<LineColors>();
		string[] patterns = payLines.Split(' ');
		lines.lineItemScripts = new LineItem[patterns.Length];
		colors.lineColors = new Color[patterns.Length];
		for (int i = 0; i < patterns.Length; i++)
		{
			GameObject line = Make("Line" + (i + 1), lines.transform);
			line.AddComponent<Image>();
			lines.lineItemScripts[i] = line.AddComponent<LineItem>();
			// Subtracting '0' turns each digit character into its number: '2' gives 2.
			lines.lineItemScripts[i].rows = patterns[i].Select(row => row - '0').ToArray();
			line.SetActive(false);
			// Colours shift along the lines: i = 0 gives (0, 1, 0.5) and i = 24 gives (0.96, 0.04,
			// 0.5). LineManager.Start gives line i colour i, so both arrays keep the same length
			// and order.
			colors.lineColors[i] = new Color(i / 25f, 1f - i / 25f, 0.5f);
		}

		GameOperations operations = Make("GameOperations", null).AddComponent<GameOperations>();
		operations.freeSpinIndicationPrefab = Make("FreeSpinIndication", prefabs);
		operations.freeSpinIndicationPrefab.AddComponent<FreeSpinIndicationScript>();
		Label("FreeSpinText", operations.freeSpinIndicationPrefab.transform, "FREE SPINS");
		NXWinMultiPlyerScript multiplier = Make("WinMultiplier", prefabs).AddComponent<NXWinMultiPlyerScript>();
		multiplier.easeType = iTween.EaseType.easeOutExpo;
		// The text is fixed at build time from freeSpinMultiplier's value then: the default 2
		// gives "2X WIN".
		multiplier.multiPlyerGo = Label("MultiplierText", multiplier.transform, operations.freeSpinMultiplier + "X WIN").gameObject;
		multiplier.multiPlyerGo.SetActive(false);
		operations.winMultiplierPrefab = multiplier.gameObject;
	}

	private static GameObject Store(Transform parent)
	{
		StoreScreen store = Make("StoreScreen", parent).AddComponent<StoreScreen>();
		Label("StoreTitle", store.transform, "Buy coins: 10000, 30000, 80000, 250000, 550000");
		for (int i = 1; i <= 5; i++)
		{
			// Copied per iteration so each button keeps its own pack, 1 to 5, which
			// OnCoinPackButtonClicked turns into packs[pack - 1].
			int pack = i;
			MakeButton("CoinPack" + pack, store.transform, go => store.OnCoinPackButtonClicked(pack));
		}
		MakeButton("Restore", store.transform, go => store.OnRestoreButtonClicked());
		MakeButton("StoreClose", store.transform, go => store.OnCloseButtonClicked());
		// Hidden, so StoreScreen's OnEnable has not run and StoreScreen.instance stays null until
		// the panel is shown.
		store.gameObject.SetActive(false);
		return store.gameObject;
	}

	private static void SoundFx()
	{
		SoundFxManager sounds = Make("SoundFxManager", null).AddComponent<SoundFxManager>();
		sounds.buttonTapSound = Sound("ButtonTapSound", sounds.transform);
		sounds.specialPopupSound = Sound("SpecialPopupSound", sounds.transform);
		sounds.MaxLineButtonSound = Sound("MaxLineButtonSound", sounds.transform);
	}

	/// <summary>
	/// A null parent makes a root, which the next level load destroys unless it was kept; a parent
	/// puts the object in that parent's children, which Find, activeInHierarchy and Clone walk.
	/// </summary>
	private static GameObject Make(string name, Transform parent)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		return go;
	}

	private static Text Label(string name, Transform parent, string text)
	{
		Text label = Make(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// The listener closes over go, so the handler receives the button's own object:
	/// OnThemeButtonPressed reads the tile's transform from it.
	/// </summary>
	private static GameObject MakeButton(string name, Transform parent, Action<GameObject> onClick)
	{
		GameObject go = Make(name, parent);
		go.AddComponent<Button>().onClick.AddListener(() => onClick(go));
		return go;
	}

	private static AudioSource Sound(string name, Transform parent)
	{
		AudioSource sound = Make(name, parent).AddComponent<AudioSource>();
		sound.clip = new AudioClip();
		return sound;
	}

	// a private [SerializeField] that the scene sets, as Unity's serializer does .
	private static void SetField(object target, string field, object value)
	{
		// Only non-public instance fields are searched; a name that is not found makes GetField
		// return null, and SetValue then throws a NullReferenceException during the load.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}
}
