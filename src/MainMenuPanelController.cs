/*
 * Base for main-menu panels that fade a CanvasGroup in and out on events wired by subclasses.
 * isPanelActive holds the intended state, so repeated show or hide calls are ignored, and raycast
 * blocking switches at once while the fade runs. Show requests wait bringInForwardDelay seconds in
 * a coroutine, and any later show or hide request cancels a pending one.
 */
using UnityEngine;
using UnityEngine.Events;

using System.Collections;

public class MainMenuPanelController : MonoBehaviour {

	public bool isActiveOnAwake;

	public CanvasGroup canvasGroup{ get; private set; }
	public FadeCanvasGroup fadeCanvasGroup{ get; private set; }

	public bool isPanelActive{ get; set; }

    [Separator("Bring In Forward Properties")]
    public float bringInForwardDelay = 0.5f;
	public float bringInForwardDuration = 0.5f;

    [Separator("Dismiss Back Properties")]
	public float dismissDuration = 0.35f;

	public virtual void Awake(){
		canvasGroup = GetComponent<CanvasGroup> ();
		fadeCanvasGroup = GetComponent<FadeCanvasGroup> ();

		// Needs a CanvasGroup and a FadeCanvasGroup on the same object; starting alpha and raycast
		// blocking both follow isActiveOnAwake.
		canvasGroup.alpha = isActiveOnAwake ? 1f : 0f;

		SetCanvasGroupParameters (isActiveOnAwake);
		isPanelActive = isActiveOnAwake;
	}

	public void SetCanvasGroupParameters( bool isActive ){
		canvasGroup.blocksRaycasts = isActive;
	}

	public void BringInForward(){
		if (!isPanelActive) {
			isPanelActive = true;

			SetCanvasGroupParameters (true);
			fadeCanvasGroup.FadeFromTo (CustomEasing.EaseType.Linear, bringInForwardDuration, 0f, 1f, 0f);
		}
	}

	void DismissBack(){
		if (isPanelActive) {
			isPanelActive = false;

			SetCanvasGroupParameters (false);
			fadeCanvasGroup.FadeOut (CustomEasing.EaseType.Linear, dismissDuration, 0f);
		}
	}

	IEnumerator BringInForwardCoroutine(){
		yield return new WaitForSeconds (bringInForwardDelay);
		BringInForward ();
	}

	public virtual void PanelBringInForward(){
		StopAllCoroutines ();

		// A delay of zero or less shows the panel during this call.
		if (bringInForwardDelay > 0f) {
			StartCoroutine (BringInForwardCoroutine ());	
		} else {
			BringInForward ();
		}   	
	}

	public virtual void PanelDismissBack(){
		StopAllCoroutines ();

		DismissBack ();
	}


}
