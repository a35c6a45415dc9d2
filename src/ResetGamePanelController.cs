/*
 * Fades the reset panel in on its own event and out when the options menu is called.
 */
using UnityEngine;

public class ResetGamePanelController : MainMenuPanelController {

	void OnEnable(){
		GuiManagerMainMenu.OnCallOptions += PanelDismissBack;
		GuiManagerMainMenu.OnCallResetPanel += PanelBringInForward;
	}

	void OnDisable(){
		GuiManagerMainMenu.OnCallOptions -= PanelDismissBack;
		GuiManagerMainMenu.OnCallResetPanel -= PanelBringInForward;
	}
}
