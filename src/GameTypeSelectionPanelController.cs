/*
 * Fades the game type selection panel in on its own event. It fades out when the opening screen,
 * OnCallWordSelection or challenge levels are called, and each of those brings in its own panel.
 */
using UnityEngine;

public class GameTypeSelectionPanelController : MainMenuPanelController {

	void OnEnable(){
		GuiManagerMainMenu.OnCallOpening += PanelDismissBack;
		GuiManagerMainMenu.OnCallWordSelection += PanelDismissBack;
		GuiManagerMainMenu.OnCallChallengeLevels += PanelDismissBack;

		GuiManagerMainMenu.OnCallGameTypeSelection += PanelBringInForward;
	}

	void OnDisable(){
		GuiManagerMainMenu.OnCallOpening -= PanelDismissBack;
		GuiManagerMainMenu.OnCallWordSelection -= PanelDismissBack;
		GuiManagerMainMenu.OnCallChallengeLevels -= PanelDismissBack;

		GuiManagerMainMenu.OnCallGameTypeSelection -= PanelBringInForward;
	}
}
