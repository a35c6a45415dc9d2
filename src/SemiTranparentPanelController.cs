/*
 * Brought in with the options, card selection, game type, quit and remove-ad menus, and dismissed
 * only when the opening screen is called. BringInForward ignores a panel that is already active,
 * so moving between those menus leaves this panel shown without fading it again.
 */
using UnityEngine;

public class SemiTranparentPanelController : MainMenuPanelController {

	void OnEnable(){
		GuiManagerMainMenu.OnCallOpening += PanelDismissBack;

		GuiManagerMainMenu.OnCallOptions += PanelBringInForward;
		GuiManagerMainMenu.OnCallCardSelection += PanelBringInForward;
		GuiManagerMainMenu.OnCallGameTypeSelection += PanelBringInForward;
		GuiManagerMainMenu.OnCallQuitPanel += PanelBringInForward;
		GuiManagerMainMenu.OnCallRemoveAd += PanelBringInForward;
	}

	void OnDisable(){
		GuiManagerMainMenu.OnCallOpening -= PanelDismissBack;

		GuiManagerMainMenu.OnCallOptions -= PanelBringInForward;
		GuiManagerMainMenu.OnCallCardSelection -= PanelBringInForward;
		GuiManagerMainMenu.OnCallGameTypeSelection -= PanelBringInForward;
		GuiManagerMainMenu.OnCallQuitPanel -= PanelBringInForward;
		GuiManagerMainMenu.OnCallRemoveAd -= PanelBringInForward;
	}
}
