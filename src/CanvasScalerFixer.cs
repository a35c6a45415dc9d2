/*
 * Sets the parent canvas scaler's width/height match once at startup. Screens at least 3:2 wide
 * get a match of 1. Narrower screens blend between defaultMatch and worstMatch, depending on where
 * the aspect falls between the default and worst ratios.
 */
using UnityEngine;

public class CanvasScalerFixer : MonoBehaviour
{
    public Vector2 defaultRatio = new Vector2(16, 9);
    public Vector2 worstRatio = new Vector2(4, 3);

    public float defaultMatch;
    public float worstMatch = 0.658f;

    private void Awake()
    {
        float defRatio = defaultRatio.x / defaultRatio.y;
        float wrstRatio = worstRatio.x / worstRatio.y;
        float realRatio = (float) Screen.width / Screen.height;

        float matchResult = 1;

        // For example, at 4:3 (1.333), InverseLerp(1.778, 1.333, 1.333) is 1, giving worstMatch.
        // InverseLerp clamps, so screens narrower than worstRatio also get worstMatch.
        if (realRatio < 1.5f)
        {
            float lerpAmount = Mathf.InverseLerp(defRatio, wrstRatio, realRatio);
            matchResult = Mathf.Lerp(defaultMatch, worstMatch, lerpAmount);
        }

        GetComponent<UnityEngine.UI.CanvasScaler>().matchWidthOrHeight = matchResult;
    }
}
