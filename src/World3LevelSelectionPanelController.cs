/*
 * Fades world 3's level list in on its own event and out when OnCallWordSelection fires.
 */
using UnityEngine;

public class World3LevelSelectionPanelController : MainMenuPanelController {

	void OnEnable(){
		GuiManagerMainMenu.OnCallWordSelection += PanelDismissBack;
		GuiManagerMainMenu.OnCallWorld3Levels += PanelBringInForward;
	}

	void OnDisable(){
		GuiManagerMainMenu.OnCallWordSelection -= PanelDismissBack;
		GuiManagerMainMenu.OnCallWorld3Levels -= PanelBringInForward;
	}
}
