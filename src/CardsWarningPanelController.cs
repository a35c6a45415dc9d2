/*
 * Fades this panel in when a big card raises its warning event and out when the main menu
 * dismisses the card warning.
 */
using UnityEngine;

public class CardsWarningPanelController : MainMenuPanelController {
	
	void OnEnable(){
		GuiManagerMainMenu.OnDismissCardWarningPanel += PanelDismissBack;
		CardBigController.OnCallWarningPanel += PanelBringInForward;
	}

	void OnDisable(){
		GuiManagerMainMenu.OnDismissCardWarningPanel -= PanelDismissBack;
		CardBigController.OnCallWarningPanel -= PanelBringInForward;
	}
}
