/*
 * Keeps the coins panel invisible until the score manager reaches its coin step, then fades it in
 * over 0.35 seconds.
 */
using UnityEngine;

public class ConisPanelController : MonoBehaviour
{
	FadeCanvasGroup _fadeCanvasGroup;

	void Awake()
	{
		_fadeCanvasGroup = GetComponent<FadeCanvasGroup>();
		_fadeCanvasGroup.SetAlpha(0f);
	}

	void OnEnable()
	{
		IngameScoremanager.OnCallCoinsPanel += FadeInPanel;
	}

	void OnDisable()
	{
		IngameScoremanager.OnCallCoinsPanel -= FadeInPanel;
	}

	void FadeInPanel()
	{
		_fadeCanvasGroup.FadeIn(CustomEasing.EaseType.Linear, 0.35f);
	}
}
