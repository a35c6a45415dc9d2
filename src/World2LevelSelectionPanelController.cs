/*
 * Fades world 2's level list in on its own event and out when OnCallWordSelection fires.
 */
using UnityEngine;

public class World2LevelSelectionPanelController : MainMenuPanelController {

	void OnEnable(){
		GuiManagerMainMenu.OnCallWordSelection += PanelDismissBack;
		GuiManagerMainMenu.OnCallWorld2Levels += PanelBringInForward;
	}

	void OnDisable(){
		GuiManagerMainMenu.OnCallWordSelection -= PanelDismissBack;
		GuiManagerMainMenu.OnCallWorld2Levels -= PanelBringInForward;
	}
}
