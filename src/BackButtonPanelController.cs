/*
 * Brings this panel in when the options, card selection, game type or remove-ad menus are called,
 * and dismisses it on the opening screen, button configuration and joypad graphic panel, using the
 * inherited fade handlers. Each handler added in OnEnable is removed in OnDisable, so a disabled
 * panel ignores these static events.
 */
using UnityEngine;

public class BackButtonPanelController : MainMenuPanelController {

	void OnEnable(){
		GuiManagerMainMenu.OnCallOpening += PanelDismissBack;
		GuiManagerMainMenu.OnEnterConfigureButtons += PanelDismissBack;
		GuiManagerMainMenu.OnCallAndroidTvJoyPadGraphicPanel += PanelDismissBack;

		GuiManagerMainMenu.OnCallOptions += PanelBringInForward;
		GuiManagerMainMenu.OnCallCardSelection += PanelBringInForward;
		GuiManagerMainMenu.OnCallGameTypeSelection += PanelBringInForward;
		GuiManagerMainMenu.OnCallRemoveAd += PanelBringInForward;
	}

	void OnDisable(){
		GuiManagerMainMenu.OnCallOpening -= PanelDismissBack;
		GuiManagerMainMenu.OnEnterConfigureButtons -= PanelDismissBack;
		GuiManagerMainMenu.OnCallAndroidTvJoyPadGraphicPanel -= PanelDismissBack;

		GuiManagerMainMenu.OnCallOptions -= PanelBringInForward;
		GuiManagerMainMenu.OnCallCardSelection -= PanelBringInForward;
		GuiManagerMainMenu.OnCallGameTypeSelection -= PanelBringInForward;
		GuiManagerMainMenu.OnCallRemoveAd -= PanelBringInForward;
	}
}
