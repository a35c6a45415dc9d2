/*
 * Shows one large card at a time. Start caches every card's CanvasGroup and hides it; selecting a
 * card makes only that one visible and clickable, then fades the whole panel in, and returning to
 * card selection fades it out.
 */
using UnityEngine;

public class BigCardPanelController : MainMenuPanelController {

	[Separator("Big Cards")]
	public GameObject[] cards = new GameObject[10];

	CanvasGroup[] _canvasGroups = new CanvasGroup[10];

	void OnEnable(){
		GuiManagerMainMenu.OnCallCardSelection += PanelDismissBack;
		GuiManagerMainMenu.OnCallSelectedCard += CardPanelBringInForward;
	}

	void OnDisable(){
		GuiManagerMainMenu.OnCallCardSelection -= PanelDismissBack;
		GuiManagerMainMenu.OnCallSelectedCard -= CardPanelBringInForward;
	}

	void Start(){
		for (int i = 0; i < cards.Length; i++) {
			_canvasGroups [i] = cards [i].GetComponent<CanvasGroup> ();
			_canvasGroups [i].alpha = 0f;
		}
	}

	void CardPanelBringInForward(int cardID){

		for (int i = 0; i < _canvasGroups.Length; i++) {
			// An id outside 0 to 9 matches no card, so all cards stay hidden while the panel still
			// comes in.
			bool isInFocus = i == cardID;

			_canvasGroups [i].alpha = isInFocus ? 1f : 0f;
			_canvasGroups [i].blocksRaycasts = isInFocus;
		}

		BringInForward ();
	}
}
