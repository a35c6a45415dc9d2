/*
 * Fades the gold count panel in with card selection and out when the opening screen is called.
 */
using UnityEngine;

public class CurrentGoldCountPanelController : MainMenuPanelController {

	void OnEnable(){
		GuiManagerMainMenu.OnCallCardSelection += PanelBringInForward;
		GuiManagerMainMenu.OnCallOpening += PanelDismissBack;
	}

	void OnDisable(){
		GuiManagerMainMenu.OnCallCardSelection -= PanelBringInForward;
		GuiManagerMainMenu.OnCallOpening -= PanelDismissBack;
	}
}
