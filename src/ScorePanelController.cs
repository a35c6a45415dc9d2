/*
 * Fades in the main score panel when either score manager calls for it. It keeps any child
 * SpriteRenderers, which a CanvasGroup does not fade, in step with the group's alpha.
 */
using UnityEngine;
using System.Collections;

public class ScorePanelController : MonoBehaviour
{
	FadeCanvasGroup _fadeCanvasGroup;
	CanvasGroup _canvasGroup;

	void Awake()
	{
		_fadeCanvasGroup = GetComponent<FadeCanvasGroup>();
		_canvasGroup = GetComponent<CanvasGroup>();
		_fadeCanvasGroup.SetAlpha(0f);
		_canvasGroup.blocksRaycasts = false;
	}

	void OnEnable()
	{
		IngameScoremanager.OnCallMainScorePanel += ActivatePanel;
		ChallangeScoremanager.OnCallMainScorePanel += ActivatePanel;
	}

	void OnDisable()
	{
		IngameScoremanager.OnCallMainScorePanel -= ActivatePanel;
		ChallangeScoremanager.OnCallMainScorePanel -= ActivatePanel;
	}

	IEnumerator SetChildSpriteRendererAlpha()
	{
		SpriteRenderer[] allSpriteRenderer = GetComponentsInChildren<SpriteRenderer>();
		// Runs until the sprites have been given the group's full alpha.
		float alpha = 0f;
		while(alpha < 1f)
		{
			// Takes the group's alpha for this frame, so the sprites follow the fade. The loop
			// ends after the frame in which the group reaches 1, leaving the sprites fully opaque.
			alpha = _canvasGroup.alpha;
			for(int i=0; i < allSpriteRenderer.Length; i++)
			{
				allSpriteRenderer[i].enabled = true;
				// The color is set to white with the new alpha, so any tint on these sprites is
				// replaced.
				allSpriteRenderer[i].color = new Color(1f, 1f, 1f, alpha);
			}
			yield return null;
		}
	}

	void ActivatePanel()
	{
		_canvasGroup.blocksRaycasts = true;
		_fadeCanvasGroup.FadeIn(CustomEasing.EaseType.Linear, 0.5f);
		StartCoroutine(SetChildSpriteRendererAlpha());
	}
}
