/*
 * Fades this panel in on OnCallWordSelection, and out when game type selection is called or any of
 * the three world level lists opens. Each list panel dismisses itself on OnCallWordSelection, so
 * the two panels swap places.
 */
using UnityEngine;

public class WorldSelectionPanelController : MainMenuPanelController {

	void OnEnable(){
		GuiManagerMainMenu.OnCallGameTypeSelection += PanelDismissBack;
		GuiManagerMainMenu.OnCallWordSelection += PanelBringInForward;

		GuiManagerMainMenu.OnCallWorld1Levels += PanelDismissBack;
		GuiManagerMainMenu.OnCallWorld2Levels += PanelDismissBack;
		GuiManagerMainMenu.OnCallWorld3Levels += PanelDismissBack;
	}

	void OnDisable(){
		GuiManagerMainMenu.OnCallGameTypeSelection -= PanelDismissBack;
		GuiManagerMainMenu.OnCallWordSelection -= PanelBringInForward;

		GuiManagerMainMenu.OnCallWorld1Levels -= PanelDismissBack;
		GuiManagerMainMenu.OnCallWorld2Levels -= PanelDismissBack;
		GuiManagerMainMenu.OnCallWorld3Levels -= PanelDismissBack;
	}
}
