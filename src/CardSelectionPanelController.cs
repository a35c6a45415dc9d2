/*
 * Card selection panel that fades out in 0.25 s when the card buying panel opens and, on the next
 * bring-in, fades straight back without the inherited delay. Other dismissals and bring-ins use
 * the base behaviour.
 */
using UnityEngine;


public class CardSelectionPanelController : MainMenuPanelController {

	/// <summary>
	/// Set only by the quick fade-out and cleared only by the quick fade-in.
	/// </summary>
	bool _hasDismissedBack;

	void OnEnable(){
		GuiManagerMainMenu.OnCallOpening += PanelDismissBack;
		GuiManagerMainMenu.OnCallCardSelection += PanelBringInForward;

		GuiManagerMainMenu.OnCallCardBuyingPanel += PanelDismissedForward;
	}

	void OnDisable(){
		GuiManagerMainMenu.OnCallOpening -= PanelDismissBack;
		GuiManagerMainMenu.OnCallCardSelection -= PanelBringInForward;

		GuiManagerMainMenu.OnCallCardBuyingPanel -= PanelDismissedForward;
	}

	void PanelDismissedForward(){
		StopAllCoroutines ();

		if (isPanelActive) {
			isPanelActive = false;
			_hasDismissedBack = true;

			SetCanvasGroupParameters (false);


			fadeCanvasGroup.FadeOut (CustomEasing.EaseType.Linear, 0.25f, 0f);
		}	
	}

	public override void PanelBringInForward ()
	{
		if (_hasDismissedBack) {
			
			// Cancels any delayed bring-in still pending from the base path.
			StopAllCoroutines ();
			if (!isPanelActive) {
				isPanelActive = true;
				_hasDismissedBack = false;
				SetCanvasGroupParameters (true);
				fadeCanvasGroup.FadeFromTo (CustomEasing.EaseType.Linear, 0.25f, 0f, 1f, 0f);
			}
		} else {
			base.PanelBringInForward ();
		}     
	}
}
