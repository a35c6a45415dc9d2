/*
 * Fades the credits panel in on its own event and out whenever the options menu is called.
 */
using UnityEngine;

public class CreditsPanelController : MainMenuPanelController {

	void OnEnable(){
		GuiManagerMainMenu.OnCallOptions += PanelDismissBack;

		GuiManagerMainMenu.OnCallCreditsPanel += PanelBringInForward;
	}

	void OnDisable(){
		GuiManagerMainMenu.OnCallOptions -= PanelDismissBack;

		GuiManagerMainMenu.OnCallCreditsPanel -= PanelBringInForward;
	}
}
