using System.Collections;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Asks the store to buy ad removal when the remove-ad screen is called.
/// </summary>
public class IAPManager : MonoBehaviour
{
	public static event System.Action UnlockedAdFreeMode;
	public static event System.Action PurchaseFailed;

	const string removeAdProductId = "remove_ads";

	void OnEnable()
	{
		GuiManagerMainMenu.OnCallRemoveAd += BuyRemoveAd;
	}

	void OnDisable()
	{
		GuiManagerMainMenu.OnCallRemoveAd -= BuyRemoveAd;
	}

	void BuyRemoveAd()
	{
		StartCoroutine(PurchaseCoroutine());
	}

	IEnumerator PurchaseCoroutine()
	{
		// The store answers after the screen has shown that it is processing.
		yield return null;

		if(Store.Purchase(removeAdProductId))
		{
			if(UnlockedAdFreeMode != null) UnlockedAdFreeMode();
		}
		else
		{
			if(PurchaseFailed != null) PurchaseFailed();
		}
	}
}
