/*
 * Animates a CanvasGroup's alpha with an easing curve, optionally after a real-time delay, and
 * raises OnEndOfFade when a fade finishes. Every public fade method first stops all coroutines on
 * this component, so only the newest fade runs. A fade that is stopped this way never raises the
 * event.
 */
using System;
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(CanvasGroup))]
public class FadeCanvasGroup : MonoBehaviour
{
    public event Action OnEndOfFade;

    private CanvasGroup _canvasGroup;

    /// <summary>
    /// Fetched on first use and cached, so fade calls work without separate setup.
    /// </summary>
    private CanvasGroup canvasGroup
    {
        get
        {
            if (_canvasGroup == null)
            {
                _canvasGroup = GetComponent<CanvasGroup>();
            }

            return _canvasGroup;
        }
    }

    /// <summary>
    /// True for any alpha above zero, including partway through a fade.
    /// </summary>
    public bool isCanvasVisible => canvasGroup.alpha > 0;

    public void FadeIn(CustomEasing.EaseType easeType, float duration, float waitTimeBeforeFade = 0f)
    {
        StopAllCoroutines();
        StartCoroutine(FadeCoroutine(easeType, duration, canvasGroup.alpha, 1f, waitTimeBeforeFade));
    }

    public void FadeOut(CustomEasing.EaseType easeType, float duration, float waitTimeBeforeFade = 0f)
    {
        StopAllCoroutines();
        StartCoroutine(FadeCoroutine(easeType, duration, canvasGroup.alpha, 0f, waitTimeBeforeFade));
    }

    public void FadeTo(CustomEasing.EaseType easeType, float duration, float targetAlpha, float waitTimeBeforeFade = 0f)
    {
        StopAllCoroutines();
        StartCoroutine(FadeCoroutine(easeType, duration, canvasGroup.alpha, targetAlpha, waitTimeBeforeFade));
    }

    /// <summary>
    /// Ignores the current alpha, so the panel jumps to the curve's start on the first frame.
    /// </summary>
    public void FadeFromTo(CustomEasing.EaseType easeType, float duration, float startAlpha, float targetAlpha, float waitTimeBeforeFade = 0f)
    {
        StopAllCoroutines();
        StartCoroutine(FadeCoroutine(easeType, duration, startAlpha, targetAlpha, waitTimeBeforeFade));
    }

    /// <summary>
    /// Does not stop a running fade, which overwrites this value on its next frame.
    /// </summary>
    public void SetAlpha(float targetAlpha)
    {
        canvasGroup.alpha = targetAlpha;
    }

    private IEnumerator FadeCoroutine(CustomEasing.EaseType easeType, float duration, float startAlpha, float targetAlpha, float waitTimeBeforeFade)
    {
        if (waitTimeBeforeFade > 0)
        {
            yield return new WaitForSecondsRealtime(waitTimeBeforeFade);
        }

        float t = 0f;
        while (t < 1f)
        {
            // While paused (timeScale 0) the scaled delta is zero, so unscaled time keeps the fade
            // moving.
            float deltaTime = Time.timeScale > 0 ? Time.deltaTime : Time.unscaledDeltaTime;
            // t goes from 0 to 1 over duration seconds. For example, duration 0.5 at 60 fps adds
            // about 0.033 per frame, so it finishes in about 30 frames.
            t += deltaTime * (1f / duration);
            t = Mathf.Min(t, 1f);

            float value = CustomEasing.Ease(easeType, startAlpha, targetAlpha, t);
            canvasGroup.alpha = value;
            yield return null;
        }
        // Sets the exact target after the loop, whatever the curve's final value was.
        canvasGroup.alpha = targetAlpha;

        if (OnEndOfFade != null) OnEndOfFade();
    }
}
