/*
 * Fades the quit panel in on its own event and out when the opening screen is called.
 */
using UnityEngine;

public class QuitGamePanelController : MainMenuPanelController {

	void OnEnable(){
		GuiManagerMainMenu.OnCallOpening += PanelDismissBack;
		GuiManagerMainMenu.OnCallQuitPanel += PanelBringInForward;
	}

	void OnDisable(){
		GuiManagerMainMenu.OnCallOpening -= PanelDismissBack;
		GuiManagerMainMenu.OnCallQuitPanel -= PanelBringInForward;
	}
}
