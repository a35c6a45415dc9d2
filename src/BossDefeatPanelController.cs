/*
 * Shows a banner naming the current boss as defeated and fades it in over one second when the boss
 * level ends. The text is filled in at Start, and the banner stays invisible until the event.
 */
using UnityEngine;
using UnityEngine.UI;

public class BossDefeatPanelController : MonoBehaviour
{
	string[] bossNames = {"Beethor", "Gomoku", "Borzandar"};

	public Text defeatText;

	FadeCanvasGroup _fadeCanvasGroup;

	void Awake()
	{
		_fadeCanvasGroup = GetComponent<FadeCanvasGroup>();
		_fadeCanvasGroup.SetAlpha(0f);
	}

	void OnEnable()
	{
		BossManager.OnEndOfBossLevel += EndOfBossLevel;
	}

	void OnDisable()
	{
		BossManager.OnEndOfBossLevel -= EndOfBossLevel;
	}

	void Start()
	{
		// levelID is used as a one-based index, so level 1 picks the first name, which is then
		// upper-cased.
		string bossName = bossNames[GameManager.Instance.levelID-1].ToUpper();
		defeatText.text = "!!! " + bossName + " DEFEATED !!!";
	}

	void EndOfBossLevel()
	{
		_fadeCanvasGroup.FadeIn(CustomEasing.EaseType.Linear, 1f);
	}

}
