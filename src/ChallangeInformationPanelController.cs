/*
 * Shows a one-time help panel before the first challenge level ever played. Start fades it in only
 * while the saved flag is unset, and the game-start event dismisses it and saves the flag so it
 * does not show again.
 */
using UnityEngine;

public class ChallangeInformationPanelController : MonoBehaviour
{
	CanvasGroup _canvasGroup;
	FadeCanvasGroup _fadeCanvasGroup;

	/// <summary>
	/// Set only when Start shows the panel, so DismissPanel saves the flag and fades out once at
	/// most, and never for a panel that was not shown.
	/// </summary>
	bool _isPanelActive;

	void Awake()
	{
		_canvasGroup = GetComponent<CanvasGroup>();
		_fadeCanvasGroup = GetComponent<FadeCanvasGroup>();

		_canvasGroup.alpha = 0f;
		_canvasGroup.blocksRaycasts = false;
	}

	void OnEnable()
	{
		GameManager.OnGameHasStarted += DismissPanel;
	}

	void OnDisable()
	{
		GameManager.OnGameHasStarted -= DismissPanel;
	}

	void Start()
	{
		if(!SaveData.GetBool("PlayedBeforeAnyChallengeLevel"))
		{
			_isPanelActive = true;

			_canvasGroup.blocksRaycasts = true;
			_fadeCanvasGroup.FadeIn(CustomEasing.EaseType.Linear, 0.25f);
		}
	}

	public void DismissPanel()
	{
		if(_isPanelActive)
		{
			_isPanelActive = false;

			SaveData.SetBool("PlayedBeforeAnyChallengeLevel", true);

			_fadeCanvasGroup.FadeOut(CustomEasing.EaseType.Linear, 0.35f);
			_canvasGroup.blocksRaycasts = false;
		}
	}

}
