/*
 * Fades the remove-ad panel in on its own event and out when the opening screen is called.
 */
using UnityEngine;

public class RemoveAdPanelController : MainMenuPanelController {

	void OnEnable(){
		GuiManagerMainMenu.OnCallOpening += PanelDismissBack;
		GuiManagerMainMenu.OnCallRemoveAd+= PanelBringInForward;
	}

	void OnDisable(){
		GuiManagerMainMenu.OnCallOpening -= PanelDismissBack;
		GuiManagerMainMenu.OnCallRemoveAd-= PanelBringInForward;
	}
}
