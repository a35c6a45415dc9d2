/*
 * Status text for the ad-removal purchase. It shows a processing message until the purchase
 * manager reports success or failure.
 */
using UnityEngine;
using UnityEngine.UI;

public class RemoveAdTextInformation : MonoBehaviour {

	const string defaultText = "Processing......";

	Text _text;

	void Awake(){
		_text = GetComponent<Text> ();

		_text.text = defaultText;
	}

	void OnEnable(){
		IAPManager.UnlockedAdFreeMode += SuccessText;
		IAPManager.PurchaseFailed += FailedText;
		// Reopening the remove-ad menu resets the text, so an earlier result is not shown again.
		GuiManagerMainMenu.OnCallRemoveAd += ResetText;
	}

	void OnDisable(){
		IAPManager.UnlockedAdFreeMode -= SuccessText;
		IAPManager.PurchaseFailed -= FailedText;
		GuiManagerMainMenu.OnCallRemoveAd -= ResetText;
	}

	void SuccessText(){
		_text.text = "Puchase Completed";
	}

	void FailedText(){
		_text.text = "Purchase Failed!";
	}

	void ResetText(){
		_text.text = defaultText;
	}
}
