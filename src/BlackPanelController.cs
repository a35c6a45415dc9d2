/*
 * Drives a full-screen dimming panel whose alpha, click blocking and sibling order follow game and
 * GUI events. Awake hides it and lets clicks through. Start records its sibling index, which
 * PanelToFront restores and PanelToBack offsets from. Pausing sets the panel fully on or off at
 * once, while the score events fade it in over half a second.
 */
using UnityEngine;

public class BlackPanelController : MonoBehaviour
{
	FadeCanvasGroup _fadeCanvasGroup;
	CanvasGroup _canvasGroup;
	RectTransform _rectTransform;
	int _defaultOrderId;

	void Awake()
	{
		_fadeCanvasGroup = GetComponent<FadeCanvasGroup>();
		_canvasGroup = GetComponent<CanvasGroup>();
		_rectTransform = GetComponent<RectTransform>();
		_fadeCanvasGroup.SetAlpha(0f);
		_canvasGroup.blocksRaycasts = false;
	}

	void Start()
	{
		// Recorded once, and both sibling moves are relative to it, so a panel starting at index 5
		// goes back to 3 and forward to 5 again.
		_defaultOrderId = _rectTransform.GetSiblingIndex();
	}

	void OnEnable()
	{
		IngameScoremanager.OnCallScoreBlackPanel += FadeInPanel;
		ChallangeScoremanager.OnCallScoreBlackPanel += FadeInPanel;
		GameManager.OnPauseTheGame += ActivatePanel;

		GameManager.OnEndOfLevel += PanelToFront;

		GuiManager.OnEnterConfigureButtons += PanelToBack;
		GuiManager.OnExitConfigureButtons += PanelToFront;
		GuiManager.OnPressedBackButton += PanelToFront;
	}
	
	void OnDisable()
	{
		IngameScoremanager.OnCallScoreBlackPanel -= FadeInPanel;
		ChallangeScoremanager.OnCallScoreBlackPanel -= FadeInPanel;
		GameManager.OnPauseTheGame -= ActivatePanel;

		GameManager.OnEndOfLevel -= PanelToFront;

		GuiManager.OnEnterConfigureButtons -= PanelToBack;
		GuiManager.OnExitConfigureButtons -= PanelToFront;
		GuiManager.OnPressedBackButton -= PanelToFront;
	}

	//bring the panel visivility to back in regards to other gui elements
	void PanelToBack()
	{
		_canvasGroup.blocksRaycasts = false;
		// A lower sibling index draws the panel earlier, behind the siblings that now follow it;
		// clicks also pass through while it sits back there.
		_rectTransform.SetSiblingIndex(_defaultOrderId-2);
	}

	//bring the panel visivility to front
	void PanelToFront()
	{
		_canvasGroup.blocksRaycasts = true;
		_rectTransform.SetSiblingIndex(_defaultOrderId);
	}

	void ActivatePanel(bool paused)
	{
		float alpha = paused ? 1f : 0f;
		_fadeCanvasGroup.SetAlpha(alpha);
		_canvasGroup.blocksRaycasts = paused;
	}

	void FadeInPanel()
	{
		_fadeCanvasGroup.FadeIn(CustomEasing.EaseType.Linear, 0.5f);
		_canvasGroup.blocksRaycasts = true;
	}
}
