/*
 * Fades the opening panel in when the opening screen is called and out when the options, card
 * selection, game type, quit or remove-ad menu is called. The handlers are attached only while the
 * component is enabled.
 */
using UnityEngine;

public class OpeningPanelController : MainMenuPanelController {

	void OnEnable(){
		GuiManagerMainMenu.OnCallOpening += PanelBringInForward;

		GuiManagerMainMenu.OnCallCardSelection += PanelDismissBack;
		GuiManagerMainMenu.OnCallGameTypeSelection += PanelDismissBack;
		GuiManagerMainMenu.OnCallOptions += PanelDismissBack;
		GuiManagerMainMenu.OnCallQuitPanel += PanelDismissBack;
		GuiManagerMainMenu.OnCallRemoveAd += PanelDismissBack;
	}

	void OnDisable(){
		GuiManagerMainMenu.OnCallOpening -= PanelBringInForward;

		GuiManagerMainMenu.OnCallCardSelection -= PanelDismissBack;
		GuiManagerMainMenu.OnCallGameTypeSelection -= PanelDismissBack;
		GuiManagerMainMenu.OnCallOptions -= PanelDismissBack;
		GuiManagerMainMenu.OnCallQuitPanel -= PanelDismissBack;
		GuiManagerMainMenu.OnCallRemoveAd -= PanelDismissBack;
	}
}
