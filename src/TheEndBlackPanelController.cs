/*
 * Runs the ending's fade panel. It starts opaque, fades out on code 2 from TheEndAnimationEvents
 * and fades back in on code 6, ignoring all other codes.
 */
using UnityEngine;

public class TheEndBlackPanelController : MonoBehaviour
{
    private FadeCanvasGroup _fadeCanvasGroup;

    private void Awake()
    {
        _fadeCanvasGroup = GetComponent<FadeCanvasGroup>();
        _fadeCanvasGroup.SetAlpha(1);
    }

    private void OnEnable()
    {
        TheEndAnimationEvents.OnCallScene += CallPanel;
    }

    private void OnDisable()
    {
        TheEndAnimationEvents.OnCallScene -= CallPanel;
    }

    private void FadeIn ()
    {
        // Waits 0.85 s of real time, then fades over 1.75 s from the current alpha to opaque.
        _fadeCanvasGroup.FadeIn(CustomEasing.EaseType.CLerp, 1.75f, 0.85f);
    }

    private void FadeOut()
    {
        // Fades to transparent over 1.5 s with no delay.
        _fadeCanvasGroup.FadeOut(CustomEasing.EaseType.CLerp, 1.5f);
    }

    private void CallPanel (int panelId)
    {
        if (panelId == 2) FadeOut();
        else if (panelId == 6) FadeIn();
    }
}
