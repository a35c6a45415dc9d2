/*
 * Hides the score menu buttons and moves them 200 units below their layout position until the
 * score sequence calls them. It then fades them in and slides them back up over half a second.
 */
using UnityEngine;

public class ScoreMenuButtonsPanelController : MonoBehaviour
{
	CanvasGroup _canvasGroup;
	FadeCanvasGroup _fadeCanvasGroup;
	MoveRectTransform _moveRectTransform;

	Vector2 _defaultPosition;

	void Awake()
	{
		_canvasGroup = GetComponent<CanvasGroup>();
		_fadeCanvasGroup = GetComponent<FadeCanvasGroup>();
		_moveRectTransform = GetComponent<MoveRectTransform>();
		_canvasGroup.alpha = 0f;
		_canvasGroup.blocksRaycasts = false;
		RectTransform rectTransform = GetComponent<RectTransform>();
		// The layout position is saved before the offset so the slide returns exactly to it; a y
		// of 50 starts at -150 and eases back to 50.
		_defaultPosition = rectTransform.anchoredPosition;
		rectTransform.anchoredPosition -= new Vector2(0f, 200f);
	}

	void OnEnable()
	{
		IngameScoremanager.OnCallMenuButtonPanel += FadeInPanel;
		ChallangeScoremanager.OnCallMenuButtonPanel += FadeInPanel;
	}

	void OnDisable()
	{
		IngameScoremanager.OnCallMenuButtonPanel -= FadeInPanel;
		ChallangeScoremanager.OnCallMenuButtonPanel -= FadeInPanel;
	}

	void FadeInPanel()
	{
		_canvasGroup.blocksRaycasts = true;
		_fadeCanvasGroup.FadeIn(CustomEasing.EaseType.Linear, 0.5f);
		_moveRectTransform.MoveTo(CustomEasing.EaseType.EaseOutExpo, 0.5f, _defaultPosition);
	}
}
