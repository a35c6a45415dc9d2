/*
 * Fades world 1's level list in on its own event and out when OnCallWordSelection fires.
 */
using UnityEngine;

public class World1LevelSelectionPanelController : MainMenuPanelController {

	void OnEnable(){
		GuiManagerMainMenu.OnCallWordSelection += PanelDismissBack;
		GuiManagerMainMenu.OnCallWorld1Levels += PanelBringInForward;
	}

	void OnDisable(){
		GuiManagerMainMenu.OnCallWordSelection -= PanelDismissBack;
		GuiManagerMainMenu.OnCallWorld1Levels -= PanelBringInForward;
	}
}
