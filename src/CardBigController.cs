using UnityEngine;

/// <summary>
/// A big card of the shop: buying it takes its price from the saved gold and unlocks what cardKey
/// names.
/// </summary>
public class CardBigController : MonoBehaviour
{
	public static event System.Action OnCallWarningPanel;
	public static event System.Action<int> OnAcquiredCard;

	public int cardID;
	public int price;
	public string cardKey;

	public void BuyCard()
	{
		int savedGold = SaveData.GetInt("SavedGoldCount", 0);

		if(savedGold >= price && !SaveData.GetBool(cardKey))
		{
			SaveData.SetInt("SavedGoldCount", savedGold - price);
			SaveData.SetInt("CurrentCardCount", SaveData.GetInt("CurrentCardCount", 0) + 1);
			SaveData.SetBool(cardKey, true, true);

			if(OnAcquiredCard != null) OnAcquiredCard(cardID);
		}
		else
		{
			if(OnCallWarningPanel != null) OnCallWarningPanel();
		}
	}
}
