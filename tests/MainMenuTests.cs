/*
 * Drives the main menu through the GuiManagerMainMenu singleton and reads panels back by name. The
 * tests check which screens show after each menu call, which state Back returns to, and how saved
 * gold, villager counts, sound settings and the store's purchase answer feed into the menu. Wait
 * times leave room for the delays before panels appear. Several tests walk the menu in a fixed
 * order, so each step starts from the state the previous one left.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;
using MenuState = GuiManagerMainMenu.MenuState;

public class MainMenuTests : SceneTest
{
	static GuiManagerMainMenu Menu
	{
		get { return GuiManagerMainMenu.Instance; }
	}

	static void LoadMenu()
	{
		Load("MainMenu");
		// The menu gets a second of frames before any call, so its opening sequence has settled.
		Wait(1f);
	}

	[Fact]
	public void ScreensShowAndBackReturns()
	{
		LoadMenu();
		Menu.CallOptions();
		Wait(1.1f);
		// Options replaces the opening screen, brings in the back button and the semi-transparent
		// backdrop, and moves MoonPanel down to y = -530.
		Assert.Equal(new[] { 0f, 1f, 1f, 1f }, new[] { Alpha("OpeningPanel"), Alpha("OptionsPanel"), Alpha("BackButtonPanel"), Alpha("SemiTransparentPanel") });
		Assert.Equal(-530f, Find("MoonPanel").GetComponent<RectTransform>().anchoredPosition.y);

		Menu.CallCreditsPanel();
		Wait(1.1f);
		Assert.Equal(new[] { 0f, 1f }, new[] { Alpha("OptionsPanel"), Alpha("CreditsPanel") });

		Menu.Back();
		Wait(1.1f);
		Assert.Equal(new[] { 1f, 0f }, new[] { Alpha("OptionsPanel"), Alpha("CreditsPanel") });

		// Escape acts like Back from Options, returning everything to the opening screen and
		// MoonPanel to y = 0.
		Host.PressButton("Escape");
		Wait(1.5f);
		Assert.Equal(new[] { 1f, 0f, 0f, 0f }, new[] { Alpha("OpeningPanel"), Alpha("OptionsPanel"), Alpha("BackButtonPanel"), Alpha("SemiTransparentPanel") });
		Assert.Equal(0f, Find("MoonPanel").GetComponent<RectTransform>().anchoredPosition.y);
	}

	[Fact]
	public void BackGoesToTheParentOfEachScreen()
	{
		LoadMenu();
		// With an empty save, card selection first enters CardInformationWarning, and Back from
		// there lands in CardSelection.
		Menu.CallCardSelection();
		Assert.Equal(MenuState.CardInformationWarning, Menu.menuState);
		Wait(1.1f);
		Menu.Back();
		Assert.Equal(MenuState.CardSelection, Menu.menuState);

		// Each call is followed by Back, and the state must then be the listed parent; the calls
		// run in this order, so each starts where the previous Back left the menu. Card9's
		// controller is looked up when the array is built, before the loop starts.
		var map = new (System.Action call, MenuState parent)[]
		{
			(Menu.CallOpening, MenuState.Quit), (Menu.CallOptions, MenuState.Opening), (Menu.CallCreditsPanel, MenuState.Options),
			(Menu.CallResetPanel, MenuState.Options), (Menu.EnterConfigureButtons, MenuState.Options), (Menu.CallAndroidTvJoyPadGraphicPanel, MenuState.Options),
			(Menu.CallCardSelection, MenuState.Opening), (() => Menu.CallSelectedCard(3), MenuState.CardSelection), (Find("Card9").GetComponent<CardBigController>().BuyCard, MenuState.BigCard),
			(Menu.CallGameTypeSelection, MenuState.Opening), (Menu.CallWordSelection, MenuState.GameTypeSelection), (Menu.CallWorld1Levels, MenuState.WorldSelection),
			(Menu.CallWorld2Levels, MenuState.WorldSelection), (Menu.CallWorld3Levels, MenuState.WorldSelection), (Menu.CallChallengeLevels, MenuState.GameTypeSelection),
			(() => Menu.CallWarningPanel(10), MenuState.ChallengeLevels), (Menu.CallQuitPanel, MenuState.Opening), (Menu.CallRemoveAd, MenuState.Opening),
		};
		foreach(var (call, parent) in map)
		{
			call();
			Menu.Back();
			Assert.Equal(parent, Menu.menuState);
		}
	}

	[Fact]
	public void CardShopSellsForSavedGold()
	{
		// 2000 saved gold is shown on the card screen together with the card information panel.
		SaveData.SetInt("SavedGoldCount", 2000);
		LoadMenu();
		Menu.CallOptions();
		Menu.Back();
		Menu.CallCardSelection();
		Wait(1.1f);
		Assert.Equal("2000", TextOf("GoldCountText"));
		Assert.Equal(1f, Alpha("CardInformationPanel"));

		// Selecting card 1 shows only that card in the big card panel and hides the information
		// panel.
		Menu.CallSelectedCard(1);
		Wait(0.6f);
		Assert.Equal(1f, Alpha("BigCardPanel"));
		Assert.Equal(new[] { 0f, 1f, 0f }, new[] { Alpha("Card0"), Alpha("Card1"), Alpha("Card2") });
		Assert.Equal(0f, Alpha("CardInformationPanel"));

		// Buying Card1 takes the gold from 2000 down to 750 and turns on ExtraMana in the save.
		Find("Card1").GetComponent<CardBigController>().BuyCard();
		Assert.Equal("750", TextOf("GoldCountText"));
		Assert.True(SaveData.GetBool("ExtraMana"));

		// Buying Card2 with 750 left shows CardsWarningPanel, which Back hides within 0.5 s.
		Find("Card2").GetComponent<CardBigController>().BuyCard();
		Wait(1.1f);
		Assert.Equal(1f, Alpha("CardsWarningPanel"));
		Menu.Back();
		Wait(0.5f);
		Assert.Equal(0f, Alpha("CardsWarningPanel"));

		// Returning to card selection later in the same run does not show the information panel
		// again.
		Menu.Back();
		Menu.CallOpening();
		Menu.CallCardSelection();
		Wait(1.1f);
		Assert.Equal(0f, Alpha("CardInformationPanel"));
	}

	[Fact]
	public void ChallengeButtonsOpenBySavedVillagers()
	{
		// 25 saved villagers unlock the first three of the nine challenge buttons, and the count
		// appears in VillagerCountText.
		SaveData.SetInt("TotalVillagerCount", 25);
		LoadMenu();
		Selectable[] buttons = Find("ChallengeButtonsGrid").transform.GetComponentsInChildren<Selectable>();
		Assert.Equal(new[] { true, true, true, false, false, false, false, false, false }, buttons.Select(b => b.GetComponent<ChallangeLevelButtonsController>().isUnlocked));
		// The navigation links form a three-wide grid: button 4 has button 1 above, 3 to the left,
		// 5 to the right and 7 below, while button 3 at the left edge has no left neighbour.
		Assert.Equal(new[] { buttons[1], buttons[3], buttons[5], buttons[7] }, new[] { buttons[4].navigation.selectOnUp, buttons[4].navigation.selectOnLeft, buttons[4].navigation.selectOnRight, buttons[4].navigation.selectOnDown });
		Assert.Null(buttons[3].navigation.selectOnLeft);
		Assert.Equal("25", TextOf("VillagerCountText"));

		Menu.CallChallengeLevels();
		// Entering the challenge screen selects the first button.
		Assert.Same(buttons[0].gameObject, EventSystem.current.currentSelectedGameObject);

		// A locked button shows the warning panel with the villager requirement; an unlocked one
		// fades out and loads its level, so button 2 gives ChallengeLevel3.
		buttons[4].GetComponent<Button>().onClick.Invoke();
		Wait(1.1f);
		Assert.StartsWith("You need to save ''15'' or more villagers", TextOf("WarningText"));
		Assert.Equal(1f, Alpha("ChallengeLevelWarningPanel"));

		buttons[2].GetComponent<Button>().onClick.Invoke();
		Wait(0.6f);
		Assert.Equal(1f, Alpha("FadeToBlackPanel"));
		Wait(0.5f);
		Assert.Equal("ChallengeLevel3", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void SoundTogglesAreRestoredAndSaved()
	{
		// Music and effect toggles are restored from the save on load; after SfxOnOff(false) and
		// MusicOnOff(true), a reloaded menu shows both toggles flipped and the effects source
		// muted.
		SaveData.SetBool("MuteMusic", false);
		LoadMenu();
		Assert.False(Find("MusicToggle").GetComponent<Toggle>().isOn);
		Assert.True(Find("SfxToggle").GetComponent<Toggle>().isOn);

		AudioManager.Instance.SfxOnOff(false);
		AudioManager.Instance.MusicOnOff(true);
		LoadMenu();
		Assert.True(Find("MusicToggle").GetComponent<Toggle>().isOn);
		Assert.False(Find("SfxToggle").GetComponent<Toggle>().isOn);
		Assert.True(AudioManager.Instance.sfxAudioSource.mute);
	}

	[Fact]
	public void RemoveAdShowsTheStoresAnswer()
	{
		LoadMenu();
		// The purchase text reads Processing at once and shows the store's answer 0.1 s later:
		// failure before remove_ads is marked paid, completion after.
		Menu.CallRemoveAd();
		Assert.Equal("Processing......", TextOf("RemoveAdText"));
		Wait(0.1f);
		Assert.Equal("Purchase Failed!", TextOf("RemoveAdText"));

		Store.MarkPaid("remove_ads");
		Menu.CallRemoveAd();
		Assert.Equal("Processing......", TextOf("RemoveAdText"));
		Wait(0.1f);
		Assert.Equal("Puchase Completed", TextOf("RemoveAdText"));
	}

	[Fact]
	public void ResetClearsTheSaveAndQuitEnds()
	{
		SaveData.SetInt("SavedGoldCount", 500, true);
		LoadMenu();
		GameObject oldCanvas = Find("Canvas");
		// ResetGame reloads the menu, so the old canvas is destroyed, and the saved gold shows as
		// 0.
		Object.FindObjectOfType<MainMenuManager>().ResetGame();
		Wait(1.1f);
		Assert.True(oldCanvas == null);
		Assert.Equal("0", TextOf("GoldCountText"));

		// QuitGame is observed through Host.hasQuit.
		Object.FindObjectOfType<MainMenuManager>().QuitGame();
		Assert.True(Host.hasQuit);
	}
}
