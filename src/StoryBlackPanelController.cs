/*
 * Runs a fade panel through the story. The panel starts fully opaque, fades out on scene 1 and
 * fades back in on code 8. It also fades in quickly when IntroManager announces the first level.
 * Subscriptions follow OnEnable and OnDisable, so a disabled panel ignores these events.
 */
using UnityEngine;

public class StoryBlackPanelController : MonoBehaviour
{
    private FadeCanvasGroup _fadeCanvasGroup;

    private void Awake()
    {
        // Needs a FadeCanvasGroup on the same object, or every later fade call throws.
        _fadeCanvasGroup = GetComponent<FadeCanvasGroup>();
        _fadeCanvasGroup.SetAlpha(1);
    }

    private void OnEnable()
    {
        StoryAnimationEvents.OnCallScene += CallPanel;
        IntroManager.OnCallFirstLevel += StartToLoadFirstScene;
    }

    private void OnDisable()
    {
        StoryAnimationEvents.OnCallScene -= CallPanel;
        IntroManager.OnCallFirstLevel -= StartToLoadFirstScene;
    }

    private void FadeIn ()
    {
        _fadeCanvasGroup.FadeFromTo(CustomEasing.EaseType.CLerp, 1f, 0f, 1f, 0f);
    }

    private void FadeOut()
    {
        _fadeCanvasGroup.FadeFromTo(CustomEasing.EaseType.CLerp, 1.25f, 1f, 0f, 0f);
    }

    /// <summary>
    /// All numbers other than 1 and 8 are ignored.
    /// </summary>
    private void CallPanel (int panelId)
    {
        if (panelId == 1) FadeOut();
        if (panelId == 8) FadeIn();
    }

    private void StartToLoadFirstScene ()
    {
        // Starts from the current alpha, so it can take over mid-fade; the third argument is a
        // zero delay.
        _fadeCanvasGroup.FadeIn(CustomEasing.EaseType.Linear, 0.25f, 0f);
    }
}
