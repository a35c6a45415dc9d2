/*
 * Shows the remaining enemy count, read from TimeLevelManager on wake and read again on each
 * decrease event instead of being counted here.
 */
using UnityEngine;
using UnityEngine.UI;

public class SackCounterController : MonoBehaviour
{
	Text _text;

	void Awake()
	{
		_text = GetComponent<Text>();
		_text.text = TimeLevelManager.Instance.totalEnemyCount.ToString();
	}

	void OnEnable()
	{
		TimeLevelManager.OnDecreaseEnemyCount += DecreaseCounter;
	}

	void OnDisable()
	{
		TimeLevelManager.OnDecreaseEnemyCount -= DecreaseCounter;
	}

	void DecreaseCounter()
	{
		_text.text = TimeLevelManager.Instance.totalEnemyCount.ToString();
	}
}
