/*
 * Fades the options panel in on its own event, and out when the opening screen or one of its
 * subscreens is called: button configuration, joypad graphic, credits or reset. The configuration,
 * credits and reset panels dismiss themselves when options is called again, so going back brings
 * this panel in.
 */
using UnityEngine;

public class OptionsPanelController : MainMenuPanelController {

	void OnEnable(){
		GuiManagerMainMenu.OnCallOpening += PanelDismissBack;

		GuiManagerMainMenu.OnCallOptions += PanelBringInForward;

		GuiManagerMainMenu.OnEnterConfigureButtons += PanelDismissBack;
		GuiManagerMainMenu.OnCallAndroidTvJoyPadGraphicPanel += PanelDismissBack;
		GuiManagerMainMenu.OnCallCreditsPanel += PanelDismissBack;
		GuiManagerMainMenu.OnCallResetPanel += PanelDismissBack;
	}

	void OnDisable(){
		GuiManagerMainMenu.OnCallOpening -= PanelDismissBack;

		GuiManagerMainMenu.OnCallOptions -= PanelBringInForward;

		GuiManagerMainMenu.OnEnterConfigureButtons -= PanelDismissBack;
		GuiManagerMainMenu.OnCallAndroidTvJoyPadGraphicPanel -= PanelDismissBack;
		GuiManagerMainMenu.OnCallCreditsPanel -= PanelDismissBack;
		GuiManagerMainMenu.OnCallResetPanel -= PanelDismissBack;
	}
}
