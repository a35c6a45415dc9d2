/*
 * Shows a card-information panel when the score manager asks for it, and raises its own dismiss
 * event once, on a button click or an Escape press. While the panel is shown, a coroutine checks
 * Escape every frame. Dismissing stops that check, fades the panel out and lets the score sequence
 * go on through the event.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class IngameCardInformationPanelController : MonoBehaviour
{
	public static event System.Action OnCardInformationPanelDismiss;

	CanvasGroup _canvasGroup;
	FadeCanvasGroup _fadeCanvasGroup;

	Button _button;

	/// <summary>
	/// Set on the first dismissal and never cleared, so later clicks or key presses raise no second
	/// event and the polling loop ends.
	/// </summary>
	bool _dismissed;

	void Awake()
	{
		_canvasGroup = GetComponent<CanvasGroup>();
		_fadeCanvasGroup = GetComponent<FadeCanvasGroup>();

		_button = GetComponent<Button>();

		_canvasGroup.blocksRaycasts = false;
		_fadeCanvasGroup.SetAlpha(0f);
	}

	void OnEnable()
	{
		IngameScoremanager.OnCallCardInformationPanel += FadeInPanel;
		_button.onClick.AddListener(DismissButtonClicked);
	}

	void OnDisable()
	{
		IngameScoremanager.OnCallCardInformationPanel -= FadeInPanel;
		_button.onClick.RemoveListener(DismissButtonClicked);
	}

	void DismissPanel()
	{
		if(!_dismissed)
		{
			_dismissed = true;
			_canvasGroup.blocksRaycasts = false;

			// Ends the Escape polling even when the dismissal came from the button rather than
			// from the coroutine itself.
			StopAllCoroutines();

			_fadeCanvasGroup.FadeOut(CustomEasing.EaseType.Linear, 0.35f);

			if(OnCardInformationPanelDismiss != null) OnCardInformationPanelDismiss();
		}
	}

	IEnumerator CheckInput()
	{
		while(!_dismissed)
		{
			if(InputManager.Instance.GetButtonDown("Escape"))
			{
				DismissPanel();
			}
			yield return null;
		}
	}

	void FadeInPanel()
	{
		_canvasGroup.blocksRaycasts = true;

		_fadeCanvasGroup.FadeIn(CustomEasing.EaseType.Linear, 0.25f);

		StartCoroutine(CheckInput());
	}

	void DismissButtonClicked()
	{
		DismissPanel();
	}
}
