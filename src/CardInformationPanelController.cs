/*
 * Shows a one-time information panel when card selection opens, until the player has dismissed it
 * once while it was visible. The VisitedCardsMenu flag in SaveData gates both showing and
 * dismissing.
 */
using UnityEngine;

public class CardInformationPanelController : MainMenuPanelController {

	void OnEnable(){
		GuiManagerMainMenu.OnCallCardBuyingPanel += PanelDismissBack;
		GuiManagerMainMenu.OnCallOpening += PanelDismissBack;
		GuiManagerMainMenu.OnDisableCardInformationPanel += PanelDismissBack;

		GuiManagerMainMenu.OnCallCardSelection += PanelBringInForward;
		GuiManagerMainMenu.OnDisableCardInformationPanel += PanelDismissBack;
	}

	void OnDisable(){
		GuiManagerMainMenu.OnCallCardBuyingPanel -= PanelDismissBack;
		GuiManagerMainMenu.OnCallOpening -= PanelDismissBack;
		GuiManagerMainMenu.OnDisableCardInformationPanel -= PanelDismissBack;

		GuiManagerMainMenu.OnCallCardSelection -= PanelBringInForward;
		GuiManagerMainMenu.OnDisableCardInformationPanel -= PanelDismissBack;
	}

	public override void PanelBringInForward ()
	{
		// Once the flag is set this override does nothing, so the panel never returns; otherwise
		// it sets the menu state to the warning before the delayed base fade-in.
		if (!SaveData.GetBool ("VisitedCardsMenu", false)) {
			UnitySingleton<GuiManagerMainMenu>.Instance.menuState = GuiManagerMainMenu.MenuState.CardInformationWarning;
			base.PanelBringInForward ();
		}
	}

	public override void PanelDismissBack ()
	{
		// Dismissal only counts while the hint is still unseen, and only a hint that was shown is
		// saved as visited, after the fade starts.
		if (SaveData.GetBool ("VisitedCardsMenu", false) == false) {
			// Read before the base call, because that call clears isPanelActive, so reading it
			// afterwards would always give false.
			bool wasShown = isPanelActive;
			base.PanelDismissBack ();

			if (wasShown) SaveData.SetBool ("VisitedCardsMenu", true, true);
		}     
	}
}
