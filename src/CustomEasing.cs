/*
 * Maps a progress t to a value between start and end along one of four curves.
 */
using UnityEngine;

/// <summary>
/// Easing curves from start (t = 0) to end (t = 1).
/// </summary>
public static class CustomEasing
{
	public enum EaseType
	{
		Linear,
		EaseOutExpo,
		EaseInOutCirc,
		CLerp
	}

	public static float Ease(EaseType easeType, float start, float end, float t)
	{
		float change = end - start;
		switch(easeType)
		{
			case EaseType.EaseOutExpo:
				// At t = 1 the curve still falls short by 2^-10 of the change, so end is returned
				// exactly.
				return t >= 1f ? end : change * (1f - Mathf.Pow(2f, -10f * t)) + start;
			case EaseType.EaseInOutCirc:
				t *= 2f;
				if(t < 1f)
				{
					return -change / 2f * (Mathf.Sqrt(1f - t * t) - 1f) + start;
				}
				t -= 2f;
				return change / 2f * (Mathf.Sqrt(1f - t * t) + 1f) + start;
			case EaseType.CLerp:
				// Goes the short way round 360 degrees.
				if(change < -180f)
				{
					// start 350, end 10: change is -340, so 350 + 20t, reaching 370 at t = 1, the
					// same angle as 10.
					return start + (360f - start + end) * t;
				}
				if(change > 180f)
				{
					return start - (360f - end + start) * t;
				}
				return start + change * t;
			default:
				return start + change * t;
		}
	}
}
