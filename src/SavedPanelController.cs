using UnityEngine;
using System.Collections;

/// <summary>
/// "Saved" notice shown for each found villager; it fades in, stays about 1.25s, then fades out.
/// </summary>
public class SavedPanelController : MonoBehaviour
{
	const float paneActiveDuration = 1.25f;
	FadeCanvasGroup _fadeCanvasGroup;

	void Awake()
	{
		_fadeCanvasGroup = GetComponent<FadeCanvasGroup>();
		_fadeCanvasGroup.SetAlpha(0f);
	}

	void OnEnable()
	{
		GameManager.OnFoundVillager += BringPanelForward;
	}

	void OnDisable()
	{
		GameManager.OnFoundVillager -= BringPanelForward;
	}

	IEnumerator DismmissBack()
	{
		yield return new WaitForSeconds(paneActiveDuration);
		PanelDismissBack();

	}

	void PanelDismissBack()
	{
		_fadeCanvasGroup.FadeOut(CustomEasing.EaseType.Linear, 0.5f);
	}

	void BringPanelForward()
	{
		_fadeCanvasGroup.FadeIn(CustomEasing.EaseType.Linear, 0.5f);

		// A new notice restarts the wait, so an earlier one cannot cut it short. Started by name,
		// so the string must match the coroutine method name exactly.
		StopAllCoroutines();
		StartCoroutine("DismmissBack");
	}
}
