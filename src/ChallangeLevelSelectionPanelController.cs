/*
 * Fades the challenge level list in when challenge levels are called and out when game type
 * selection is called.
 */
using UnityEngine;

public class ChallangeLevelSelectionPanelController : MainMenuPanelController {

	void OnEnable(){

		GuiManagerMainMenu.OnCallGameTypeSelection += PanelDismissBack;
		GuiManagerMainMenu.OnCallChallengeLevels += PanelBringInForward;
	}

	void OnDisable(){
		GuiManagerMainMenu.OnCallGameTypeSelection -= PanelDismissBack;
		GuiManagerMainMenu.OnCallChallengeLevels -= PanelBringInForward;
	}
}
