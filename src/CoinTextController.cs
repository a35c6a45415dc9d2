/*
 * Shows the gold total, set once on wake and then replaced by the count passed with each collect
 * event.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinTextController : MonoBehaviour
{
	Text _text;

	void Awake()
	{
		_text = GetComponent<Text>();
		_text.text = GameManager.Instance.goldCountTotal.ToString();
	}

	void OnEnable()
	{
		GameManager.OnCollectGold += CollectGold;
	}

	void OnDisable()
	{
		GameManager.OnCollectGold -= CollectGold;
	}

	void CollectGold(int goldCount)
	{
		// Displays the passed value as it is, without adding it to the number already shown.
		_text.text = goldCount.ToString();
	}
}
