/*
 * Fills a label with the current boss's name on wake, then starts the label's fade-out from Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class BossNamePanelController : MonoBehaviour
{
	string[] bossNames = {"Beethor", "Gomoku", "Borzandar"};

	public Text bossName;

	FadeCanvasGroup _fadeCanvasGroup;

	void Awake()
	{
		_fadeCanvasGroup = GetComponent<FadeCanvasGroup>();
		// levelID is used as a one-based index, so level 2 selects the second name.
		string newBossName = bossNames[GameManager.Instance.levelID-1].ToUpper();
		bossName.text = "!!! " + newBossName + " !!!";
	}

	void Start()
	{
		_fadeCanvasGroup.FadeOut(CustomEasing.EaseType.Linear, 1f, 2f);
	}
}
