/*
 * Keeps the timeout panel invisible until TimeLevelManager reports that time ran out, then fades
 * it in over half a second.
 */
using UnityEngine;

public class TimeoutPanelController : MonoBehaviour
{
	FadeCanvasGroup _fadeCanvasGroup;

	void Awake()
	{
		_fadeCanvasGroup = GetComponent<FadeCanvasGroup>();
		_fadeCanvasGroup.SetAlpha(0f);
	}

	void OnEnable()
	{
		TimeLevelManager.OnTimeOut += TimeOut;
	}

	void OnDisable()
	{
		TimeLevelManager.OnTimeOut -= TimeOut;
	}

	void TimeOut()
	{
		_fadeCanvasGroup.FadeIn(CustomEasing.EaseType.Linear, 0.5f);
	}
}
