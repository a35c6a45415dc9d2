/*
 * Fades the button configuration panel in when configuration is entered, and out when it is exited
 * or the options menu is called.
 */
using UnityEngine;

public class ConfigureButtonPanelController : MainMenuPanelController {

	void OnEnable(){
		GuiManagerMainMenu.OnExitConfigureButtons += PanelDismissBack;
		GuiManagerMainMenu.OnCallOptions  += PanelDismissBack;

		GuiManagerMainMenu.OnEnterConfigureButtons += PanelBringInForward;
	}

	void OnDisable(){
		GuiManagerMainMenu.OnExitConfigureButtons -= PanelDismissBack;
		GuiManagerMainMenu.OnCallOptions  -= PanelDismissBack;

		GuiManagerMainMenu.OnEnterConfigureButtons -= PanelBringInForward;
	}
}
