/*
 * Drives the main menu as a state machine: each Call method records the screen in menuState and
 * raises the static event its panels listen to. Back reads menuState to pick the parent screen's
 * Call method, so a new screen needs a case there and a state set by its Call. Escape, polled each
 * frame, runs the same Back as the back button, and a card purchase warning reaches it through
 * CardBigController's event.
 */
using UnityEngine;

/// <summary>
/// Main menu screens: each call sets the menu state and raises the event the panels listen to; back
/// (button or Escape) returns to the parent screen.
/// </summary>
public class GuiManagerMainMenu : UnitySingleton<GuiManagerMainMenu>
{
	public static event System.Action OnCallOpening;
	public static event System.Action OnCallOptions;
	public static event System.Action OnCallCreditsPanel;
	public static event System.Action OnCallResetPanel;
	public static event System.Action OnEnterConfigureButtons;
	public static event System.Action OnExitConfigureButtons;
	public static event System.Action OnCallAndroidTvJoyPadGraphicPanel;
	public static event System.Action OnCallCardSelection;
	public static event System.Action OnCallCardBuyingPanel;
	public static event System.Action<int> OnCallSelectedCard;
	public static event System.Action OnDisableCardInformationPanel;
	public static event System.Action OnDismissCardWarningPanel;
	public static event System.Action OnCallGameTypeSelection;
	public static event System.Action OnCallWordSelection;
	public static event System.Action OnCallWorld1Levels;
	public static event System.Action OnCallWorld2Levels;
	public static event System.Action OnCallWorld3Levels;
	public static event System.Action OnCallChallengeLevels;
	public static event System.Action<int> OnCallWarningPanel;
	public static event System.Action OnDismissChallengeWarningPanel;
	public static event System.Action OnCallQuitPanel;
	public static event System.Action OnCallRemoveAd;

	/// <summary>
	/// The screen now showing; Back maps each value to the screen it returns to.
	/// </summary>
	public enum MenuState
	{
		Opening,
		Options,
		Credits,
		Reset,
		ConfigureButtons,
		AndroidTvJoyPadGraphic,
		CardSelection,
		CardInformationWarning,
		BigCard,
		CardWarning,
		GameTypeSelection,
		WorldSelection,
		World1Levels,
		World2Levels,
		World3Levels,
		ChallengeLevels,
		ChallengeWarning,
		Quit,
		RemoveAd
	}

	public MenuState menuState;

	void OnEnable()
	{
		// The card warning is opened by the card itself, so this listener keeps menuState in step
		// for Back.
		CardBigController.OnCallWarningPanel += CardWarningCalled;
	}

	void OnDisable()
	{
		CardBigController.OnCallWarningPanel -= CardWarningCalled;
	}

	void Update()
	{
		// Escape and the back button share Back, so both step back the same way.
		if(InputManager.Instance.GetButtonDown("Escape"))
		{
			Back();
		}
	}

	void CardWarningCalled()
	{
		menuState = MenuState.CardWarning;
	}

	/// <summary>
	/// Goes back to the screen the current one was called from.
	/// </summary>
	public void Back()
	{
		switch(menuState)
		{
			// On the opening screen, back asks to quit rather than going anywhere.
			case MenuState.Opening: CallQuitPanel(); break;
			case MenuState.Credits:
			case MenuState.Reset:
			case MenuState.AndroidTvJoyPadGraphic: CallOptions(); break;
			case MenuState.ConfigureButtons: ExitConfigureButtons(); break;
			case MenuState.CardInformationWarning: DisableCardInformationPanel(); break;
			case MenuState.BigCard: CallCardSelection(); break;
			case MenuState.CardWarning: DismissCardWarningPanel(); break;
			case MenuState.WorldSelection:
			case MenuState.ChallengeLevels: CallGameTypeSelection(); break;
			case MenuState.World1Levels:
			case MenuState.World2Levels:
			case MenuState.World3Levels: CallWordSelection(); break;
			case MenuState.ChallengeWarning: DismissChallengeWarningPanel(); break;
			// Options, card selection, game type selection, the quit panel and the remove-ad panel
			// all return to the opening screen.
			default: CallOpening(); break;
		}
	}

	public void CallOpening()
	{
		menuState = MenuState.Opening;
		if(OnCallOpening != null) OnCallOpening();
	}

	public void CallOptions()
	{
		menuState = MenuState.Options;
		if(OnCallOptions != null) OnCallOptions();
	}

	public void CallCreditsPanel()
	{
		menuState = MenuState.Credits;
		if(OnCallCreditsPanel != null) OnCallCreditsPanel();
	}

	public void CallResetPanel()
	{
		menuState = MenuState.Reset;
		if(OnCallResetPanel != null) OnCallResetPanel();
	}

	public void EnterConfigureButtons()
	{
		menuState = MenuState.ConfigureButtons;
		if(OnEnterConfigureButtons != null) OnEnterConfigureButtons();
	}

	public void ExitConfigureButtons()
	{
		// Raises the exit first; CallOptions then both sets the state and shows options, so no
		// state of its own is set here.
		if(OnExitConfigureButtons != null) OnExitConfigureButtons();
		CallOptions();
	}

	public void CallAndroidTvJoyPadGraphicPanel()
	{
		menuState = MenuState.AndroidTvJoyPadGraphic;
		if(OnCallAndroidTvJoyPadGraphicPanel != null) OnCallAndroidTvJoyPadGraphicPanel();
	}

	public void CallCardSelection()
	{
		menuState = MenuState.CardSelection;
		if(OnCallCardSelection != null) OnCallCardSelection();
	}

	/// <summary>
	/// Shows the big card with the given id.
	/// </summary>
	public void CallSelectedCard(int cardID)
	{
		menuState = MenuState.BigCard;
		// Opens the buying panel first, then names the card, so OnCallSelectedCard listeners run
		// after the panel's.
		if(OnCallCardBuyingPanel != null) OnCallCardBuyingPanel();
		if(OnCallSelectedCard != null) OnCallSelectedCard(cardID);
	}

	public void DisableCardInformationPanel()
	{
		// Closing card information returns to card selection, not to the opening screen.
		menuState = MenuState.CardSelection;
		if(OnDisableCardInformationPanel != null) OnDisableCardInformationPanel();
	}

	public void DismissCardWarningPanel()
	{
		// Dismissing the card warning leaves the big card showing.
		menuState = MenuState.BigCard;
		if(OnDismissCardWarningPanel != null) OnDismissCardWarningPanel();
	}

	public void CallGameTypeSelection()
	{
		menuState = MenuState.GameTypeSelection;
		if(OnCallGameTypeSelection != null) OnCallGameTypeSelection();
	}

	public void CallWordSelection()
	{
		menuState = MenuState.WorldSelection;
		if(OnCallWordSelection != null) OnCallWordSelection();
	}

	public void CallWorld1Levels()
	{
		menuState = MenuState.World1Levels;
		if(OnCallWorld1Levels != null) OnCallWorld1Levels();
	}

	public void CallWorld2Levels()
	{
		menuState = MenuState.World2Levels;
		if(OnCallWorld2Levels != null) OnCallWorld2Levels();
	}

	public void CallWorld3Levels()
	{
		menuState = MenuState.World3Levels;
		if(OnCallWorld3Levels != null) OnCallWorld3Levels();
	}

	public void CallChallengeLevels()
	{
		menuState = MenuState.ChallengeLevels;
		if(OnCallChallengeLevels != null) OnCallChallengeLevels();
	}

	/// <summary>
	/// Warns that a challenge level needs the given villager total.
	/// </summary>
	public void CallWarningPanel(int villagerCount)
	{
		// villagerCount comes from the locked button as (levelID - 1) * 10, e.g. 20 for challenge
		// level 3.
		menuState = MenuState.ChallengeWarning;
		if(OnCallWarningPanel != null) OnCallWarningPanel(villagerCount);
	}

	public void DismissChallengeWarningPanel()
	{
		// Dismissing returns to the challenge level list.
		menuState = MenuState.ChallengeLevels;
		if(OnDismissChallengeWarningPanel != null) OnDismissChallengeWarningPanel();
	}

	public void CallQuitPanel()
	{
		// Back from the quit panel returns to the opening screen through the default case.
		menuState = MenuState.Quit;
		if(OnCallQuitPanel != null) OnCallQuitPanel();
	}

	public void CallRemoveAd()
	{
		menuState = MenuState.RemoveAd;
		if(OnCallRemoveAd != null) OnCallRemoveAd();
	}
}
