/*
 * Eases a RectTransform's anchored position from where it stands toward a target, optionally after
 * a realtime wait. MoveTo stops every coroutine on this component, then starts MoveCoroutine.
 * MoveCoroutine moves t by frame time over duration, writes the eased x and y each frame, and ends
 * exactly on target.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Eases the anchored position to a target; timing works as in FadeCanvasGroup.
/// </summary>
public class MoveRectTransform : MonoBehaviour
{
	RectTransform _rectTransform;

	void Awake()
	{
		_rectTransform = GetComponent<RectTransform>();
	}

	public void MoveTo(CustomEasing.EaseType easeType, float duration, Vector2 target, float waitTimeBeforeMove = 0f)
	{
		// A new move cancels the running one.
		StopAllCoroutines();
		// The start is read at call time, so a move that cancels another one continues from
		// wherever the first one stopped.
		StartCoroutine(MoveCoroutine(easeType, duration, _rectTransform.anchoredPosition, target, waitTimeBeforeMove));
	}

	IEnumerator MoveCoroutine(CustomEasing.EaseType easeType, float duration, Vector2 start, Vector2 target, float waitTimeBeforeMove)
	{
		if(waitTimeBeforeMove > 0)
		{
			yield return new WaitForSecondsRealtime(waitTimeBeforeMove);
		}

		float t = 0f;
		while(t < 1f)
		{
			float deltaTime = Time.timeScale > 0 ? Time.deltaTime : Time.unscaledDeltaTime;
			// t is capped at 1. With duration 0.5 and 0.2-second frames, t goes 0.4, 0.8, then 1.
			t = Mathf.Min(t + deltaTime / duration, 1f);

			_rectTransform.anchoredPosition = new Vector2(CustomEasing.Ease(easeType, start.x, target.x, t), CustomEasing.Ease(easeType, start.y, target.y, t));
			yield return null;
		}
		_rectTransform.anchoredPosition = target;
	}
}
