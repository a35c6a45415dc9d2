/*
 * Slides this panel between anchored position zero and a point 530 units below instead of fading
 * it, reacting to the same main-menu events as the opening panel. It starts marked active, and
 * _isPanelActive turns a repeated move in the same direction into a no-op.
 */
using UnityEngine;

using System.Collections;

public class MoonPanelController : MonoBehaviour {

	MoveRectTransform _moveRectTransform;

	bool _isPanelActive;

	readonly Vector2 dismissPosition = new Vector2(0f, -530f);

	void Awake(){
		_moveRectTransform = GetComponent<MoveRectTransform> ();

		_isPanelActive = true;
	}

	void OnEnable(){
		GuiManagerMainMenu.OnCallOpening += PanelBringInForward;

		GuiManagerMainMenu.OnCallCardSelection += PanelDismissBack;
		GuiManagerMainMenu.OnCallGameTypeSelection += PanelDismissBack;
		GuiManagerMainMenu.OnCallOptions += PanelDismissBack;
		GuiManagerMainMenu.OnCallQuitPanel += PanelDismissBack;
		GuiManagerMainMenu.OnCallRemoveAd += PanelDismissBack;
	}

	void OnDisable(){
		GuiManagerMainMenu.OnCallOpening -= PanelBringInForward;

		GuiManagerMainMenu.OnCallCardSelection -= PanelDismissBack;
		GuiManagerMainMenu.OnCallGameTypeSelection -= PanelDismissBack;
		GuiManagerMainMenu.OnCallOptions -= PanelDismissBack;
		GuiManagerMainMenu.OnCallQuitPanel -= PanelDismissBack;
		GuiManagerMainMenu.OnCallRemoveAd -= PanelDismissBack;
	}

	void BringInForward(){
		if (!_isPanelActive) {
			_isPanelActive = true;

			// Returns to anchored position zero over 0.7 s with an ease-out curve.
			_moveRectTransform.MoveTo (CustomEasing.EaseType.EaseOutExpo, 0.7f, Vector2.zero, 0f);
		}
	}

	void DismissBack(){
		if (_isPanelActive) {
			_isPanelActive = false;

			// Moves to dismissPosition over 0.75 s, slightly longer than the return.
			_moveRectTransform.MoveTo (CustomEasing.EaseType.EaseInOutCirc, 0.75f, dismissPosition, 0f);
		}
	}

	IEnumerator BringInForwardCoroutine(){
		yield return new WaitForSeconds (0.5f);
		BringInForward ();
	}

	/// <summary>
	/// Always waits 0.5 s before moving; stopping coroutines first lets a dismissal or a repeat
	/// call cancel that wait.
	/// </summary>
	void PanelBringInForward(){
		StopAllCoroutines ();
		StartCoroutine (BringInForwardCoroutine ());      	
	}

	void PanelDismissBack(){
		StopAllCoroutines ();
		DismissBack ();
	}
}
