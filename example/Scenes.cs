/*
 * Builds a scene's objects in code when a scene is requested by name, wiring the fields the game's
 * scripts read. Build gives every scene a tagged Managers object, an EventSystem and a Canvas,
 * then adds the menu, story or level objects; _canvas is set there and read by the helpers, so
 * they only work during a Build. Make creates an object with components in the order given, Add
 * returns the last component it adds, and Panel and Faded add a FadeCanvasGroup under the canvas.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects in code, with the fields the scripts expect, as the scene files would.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Save keys in card id order; the menu's loop gives card i the key at index i, so ten entries
	/// are needed.
	/// </summary>
	static readonly string[] cardKeys = { "FullManaOnStartup", "ExtraMana", "ExtraOneTimeLife", "Card3", "Card4", "Card5", "Card6", "Card7", "Card8", "Card9" };

	static Transform _canvas;

	public static bool Exists(string name)
	{
		// Accepts only these exact names: BossLevel2 and ChallengeLevel9 pass, Level4 and
		// ChallengeLevel10 do not.
		return Regex.IsMatch(name, "^(MainMenu|Intro|TheEnd|(Boss)?Level[1-3]|ChallengeLevel[1-9])$");
	}

	public static void Build(string name)
	{
		// Read only in the final branch; of the names Exists accepts, only level names reach it,
		// and this pattern matches them all.
		Match level = Regex.Match(name, "^(Level|BossLevel|ChallengeLevel)([1-9])$");
		GameObject managers = Make("Managers", null, typeof(InputManager), typeof(AudioManager));
		managers.tag = "Managers";
		Make("EventSystem", null, typeof(EventSystem));
		// Stored for the helpers below, which parent UI under this canvas by default.
		_canvas = Make("Canvas", null, typeof(CanvasScaler), typeof(CanvasScalerFixer)).transform;

		if(name == "MainMenu") MainMenu(managers);
		else if(name == "Intro")
		{
			// IntroManager joins the shared Managers object rather than getting one of its own.
			managers.AddComponent<IntroManager>();
			Story("Story", typeof(StoryAnimationEvents), typeof(StoryBlackPanelController));
		}
		else if(name == "TheEnd") Story("TheEnd", typeof(TheEndAnimationEvents), typeof(TheEndBlackPanelController));
		else Level(managers, level.Groups[1].Value, int.Parse(level.Groups[2].Value));
	}

	static GameObject Make(string name, Transform parent, params Type[] components)
	{
		GameObject gameObject = new GameObject(name);
		// A null parent leaves the object at the scene root.
		gameObject.transform.SetParent(parent);
		foreach(Type type in components)
		{
			gameObject.AddComponent(type);
		}
		return gameObject;
	}

	static T Add<T>(string name, Transform parent, params Type[] components) where T : Component
	{
		// T is added after the listed types.
		return Make(name, parent, components).AddComponent<T>();
	}

	static T Panel<T>(string name, bool isActiveOnAwake = false) where T : MainMenuPanelController
	{
		T panel = Add<T>(name, _canvas, typeof(FadeCanvasGroup));
		panel.isActiveOnAwake = isActiveOnAwake;
		return panel;
	}

	static T Faded<T>(string name, Transform parent = null) where T : Component
	{
		return Add<T>(name, parent ?? _canvas, typeof(FadeCanvasGroup));
	}

	static void FadeToBlack()
	{
		// Called last in both the menu and the levels, so this panel is the canvas's final child;
		// its delay is set to zero.
		Panel<FadeToBlackPanelController>("FadeToBlackPanel", true).bringInForwardDelay = 0f;
	}

	static void MainMenu(GameObject managers)
	{
		managers.AddComponent<GuiManagerMainMenu>();
		managers.AddComponent<MainMenuManager>();
		managers.AddComponent<IAPManager>();

		Panel<SemiTranparentPanelController>("SemiTransparentPanel");
		Add<MoonPanelController>("MoonPanel", _canvas, typeof(MoveRectTransform));
		Panel<OpeningPanelController>("OpeningPanel", true);
		Transform options = Panel<OptionsPanelController>("OptionsPanel").transform;
		Make("MusicToggle", options, typeof(Toggle), typeof(MusicOnOffToggleState));
		Make("SfxToggle", options, typeof(Toggle), typeof(SfxOnOffToggleState));
		Panel<CreditsPanelController>("CreditsPanel");
		Panel<ResetGamePanelController>("ResetGamePanel");
		Panel<ConfigureButtonPanelController>("ConfigureButtonPanel");

		Panel<CardSelectionPanelController>("CardSelectionPanel");
		Panel<CardInformationPanelController>("CardInformationPanel");
		BigCardPanelController bigCards = Panel<BigCardPanelController>("BigCardPanel");
		for(int i = 0; i < 10; i++)
		{
			// Prices rise by 250 per card: Card0 costs 1000, Card9 costs 3250; alpha 0 starts each
			// card hidden, and the panel's cards array must hold at least ten slots.
			CardBigController card = Add<CardBigController>("Card" + i, bigCards.transform, typeof(CanvasGroup));
			card.cardID = i;
			card.price = 1000 + 250 * i;
			card.cardKey = cardKeys[i];
			card.GetComponent<CanvasGroup>().alpha = 0f;
			bigCards.cards[i] = card.gameObject;
		}
		Panel<CardsWarningPanelController>("CardsWarningPanel");
		Make("GoldCountText", Panel<CurrentGoldCountPanelController>("CurrentGoldCountPanel").transform, typeof(Text), typeof(CurrentGoldCountInfo));

		Panel<GameTypeSelectionPanelController>("GameTypeSelectionPanel");
		Panel<WorldSelectionPanelController>("WorldSelectionPanel");
		Panel<World1LevelSelectionPanelController>("World1LevelSelectionPanel");
		Panel<World2LevelSelectionPanelController>("World2LevelSelectionPanel");
		Panel<World3LevelSelectionPanelController>("World3LevelSelectionPanel");

		Transform challenges = Panel<ChallangeLevelSelectionPanelController>("ChallengeLevelSelectionPanel").transform;
		Make("VillagerCountText", challenges, typeof(Text), typeof(VillagerCountForChallangeLevels));
		GameObject prefabs = Make("Prefabs", null);
		// Inactive, so the two button templates parented below it are inactive in the hierarchy.
		prefabs.SetActive(false);
		ChallangeLevelSelectionButtonInstantiater instantiater = Add<ChallangeLevelSelectionButtonInstantiater>("ChallengeButtonsGrid", challenges);
		// The grid's own RectTransform is handed to the instantiater as its grid panel.
		instantiater.challangeButtonsGridPanel = instantiater.GetComponent<RectTransform>();
		instantiater.challengeLevelButtons = Make("ChallengeButton", prefabs.transform, typeof(Button), typeof(ChallangeLevelButtonsController));
		instantiater.challengeLevelLockedButton = Make("LockedChallengeButton", prefabs.transform, typeof(Button), typeof(ChallangeLevelButtonsController));
		Make("WarningText", Panel<ChallangeLevelWarningPanelController>("ChallengeLevelWarningPanel").transform, typeof(Text));

		Panel<QuitGamePanelController>("QuitGamePanel");
		Make("RemoveAdText", Panel<RemoveAdPanelController>("RemoveAdPanel").transform, typeof(Text), typeof(RemoveAdTextInformation));
		Panel<BackButtonPanelController>("BackButtonPanel");
		FadeToBlack();
	}

	static void Story(string animationName, Type animationEvents, Type blackPanel)
	{
		Make(animationName, null, animationEvents);
		// Both story scenes share this layout: an animation object at the root and a BlackPanel on
		// the canvas.
		Make("BlackPanel", _canvas, typeof(FadeCanvasGroup), blackPanel);
	}

	static Image[] Images(string name, Transform parent, int count)
	{
		Image[] images = new Image[count];
		for(int i = 0; i < count; i++)
		{
			images[i] = Add<Image>(name + i, parent);
		}
		return images;
	}

	static void Level(GameObject managers, string kind, int id)
	{
		GameManager gameManager = managers.AddComponent<GameManager>();
		gameManager.levelID = id;
		// Level2 leads to BossLevel2, BossLevel1 to Level2, BossLevel3 to TheEnd, and every
		// challenge level back to MainMenu.
		gameManager.nextLevelName = kind == "Level" ? "BossLevel" + id : kind == "BossLevel" && id < 3 ? "Level" + (id + 1) : kind == "BossLevel" ? "TheEnd" : "MainMenu";
		managers.AddComponent<GuiManager>();
		managers.AddComponent<JoystickConnectionStatus>();
		bool challenge = kind == "ChallengeLevel";
		if(challenge)
		{
			TimeLevelManager timeLevelManager = managers.AddComponent<TimeLevelManager>();
			timeLevelManager.totalEnemyCount = 5;
			timeLevelManager.timeLimit = 90f;
			// ChallangeScoremanager awards stopwatch i when the level ends at or under
			// stopwatchTimes[i]: ending at 35 s earns stopwatches 1 and 2 but not 0.
			timeLevelManager.stopwatchTimes = new float[] { 20f, 40f, 60f };
			Make("ScoreManager", null, typeof(ChallangeScoremanager));
		}
		else
		{
			Make("ScoreManager", null, typeof(IngameScoremanager));
			// GameManager counts found villagers from this array at the end of the level.
			gameManager.villagers = new[] { Add<Villager>("Villager0", null), Add<Villager>("Villager1", null), Add<Villager>("Villager2", null) };
			Make("Key", null, typeof(CollectKey));
			Make("Door", null, typeof(Door));
		}
		// Tagged Player because the key and the door react only to colliders with that tag.
		Make("Player", null, typeof(Collider2D), typeof(PlayerSpellAttack)).tag = "Player";
		Make("Bomb", null, typeof(Bomb));

		LifeIconVisibilityController lives = Add<LifeIconVisibilityController>("LifeIcons", _canvas);
		lives.extraOneTimeLifeIcon = Add<Image>("ExtraLifeIcon", lives.transform);
		// Three life icons, one per life up to GameManager's maximum of three.
		lives.lifeIcons = Images("LifeIcon", lives.transform, 3);
		ManaIconVisibilityController mana = Add<ManaIconVisibilityController>("ManaIcons", _canvas);
		mana.extraManaEmptyIcon = Add<Image>("ExtraManaEmptyIcon", mana.transform);
		// Four mana icons, the maximum when extra mana is owned.
		mana.manaIcons = Images("ManaIcon", mana.transform, 4);
		KeyIconVisibilityController key = Add<KeyIconVisibilityController>("KeyIcon", _canvas);
		key.keyIcon = Add<Image>("KeyImage", key.transform);
		ChestIconVisibilityController chest = Add<ChestIconVisibilityController>("ChestIcon", _canvas);
		chest.chestIconEmpty = Add<Image>("ChestEmptyImage", chest.transform);
		chest.chestIconFull = Add<Image>("ChestFullImage", chest.transform);
		Make("CoinText", _canvas, typeof(Text), typeof(CoinTextController));
		if(challenge)
		{
			Make("TimeCounterText", _canvas, typeof(Text), typeof(ChallangeModeTimeCounterController));
			Make("EnemyCounterText", _canvas, typeof(Text), typeof(SackCounterController));
			Faded<TimeoutPanelController>("TimeoutPanel");
			Faded<ChallangeInformationPanelController>("ChallengeInformationPanel");
		}
		if(kind == "BossLevel")
		{
			Make("Boss", null, typeof(BossManager));
			BossNamePanelController bossName = Faded<BossNamePanelController>("BossNamePanel");
			bossName.bossName = Add<Text>("BossNameText", bossName.transform);
			BossDefeatPanelController bossDefeat = Faded<BossDefeatPanelController>("BossDefeatPanel");
			bossDefeat.defeatText = Add<Text>("BossDefeatText", bossDefeat.transform);
		}

		// The backdrop stands two places after the controller setup panel, which it goes behind.
		Add<PauseMenuConfigureControllerPanelController>("ConfigureControllerPanel", _canvas, typeof(CanvasGroup));
		Faded<SavedPanelController>("SavedPanel");
		Faded<BlackPanelController>("BlackPanel");
		Make("ResumeButton", Add<PauseMenuPanelController>("PausePanel", _canvas, typeof(CanvasGroup)).transform, typeof(Button), typeof(PauseMenuResumeButtonFocus));

		Transform score = Faded<ScorePanelController>("ScorePanel").transform;
		Make("ScoreSprite", score, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().enabled = false;
		Make("LevelNameText", score, typeof(Text), typeof(ScoreLevelNameController));
		// Stopwatch panels exist only in challenge levels; their ids 0 to 2 match the indices of
		// stopwatchTimes.
		for(int i = 0; i < 3 && challenge; i++)
		{
			StopwatchPanelController stopwatch = Add<StopwatchPanelController>("Stopwatch" + i, score);
			stopwatch.id = i;
			stopwatch.stopwatchIcon = Add<Image>("StopwatchImage" + i, stopwatch.transform);
		}
		Faded<ConisPanelController>("CoinsPanel");
		// The menu buttons start 300 units below their anchor.
		Add<ScoreMenuButtonsPanelController>("ScoreMenuButtons", _canvas, typeof(FadeCanvasGroup), typeof(MoveRectTransform)).GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -300f);
		Faded<IngameCardInformationPanelController>("CardInformationPanel").gameObject.AddComponent<Button>();
		FadeToBlack();
	}
}
