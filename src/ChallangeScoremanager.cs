using UnityEngine;
using System.Collections;

/// <summary>
/// Drives the score screen of a challenge level, as IngameScoremanager does for a level, with the
/// stopwatches earned by the time.
/// </summary>
public class ChallangeScoremanager : MonoBehaviour
{
	public static event System.Action OnCallScoreBlackPanel;
	public static event System.Action OnCallMainScorePanel;
	public static event System.Action<int> OnSetStopwatchActive;
	public static event System.Action OnCallMenuButtonPanel;

	void OnEnable()
	{
		GameManager.OnEndOfLevel += EndOfLevel;
	}

	void OnDisable()
	{
		GameManager.OnEndOfLevel -= EndOfLevel;
	}

	void EndOfLevel()
	{
		// The clock stops at the end of the level, so it holds the end time whichever listener runs first.
		float endTime = TimeLevelManager.Instance.timeCounter;
		float[] stopwatchTimes = TimeLevelManager.Instance.stopwatchTimes;
		bool[] achieved = new bool[stopwatchTimes.Length];

		for(int i = 0; i < stopwatchTimes.Length; i++)
		{
			achieved[i] = endTime <= stopwatchTimes[i];
			if(achieved[i])
			{
				SaveData.SetBool(TimeLevelManager.Instance.StopwatchSaveKey(i), true);
			}
		}
		PlayerPrefs.Save();

		StartCoroutine(ScoreSequence(achieved));
	}

	IEnumerator ScoreSequence(bool[] achieved)
	{
		if(OnCallScoreBlackPanel != null) OnCallScoreBlackPanel();
		yield return new WaitForSeconds(1f);
		if(OnCallMainScorePanel != null) OnCallMainScorePanel();

		for(int i = 0; i < achieved.Length; i++)
		{
			if(achieved[i])
			{
				yield return new WaitForSeconds(0.75f);
				if(OnSetStopwatchActive != null) OnSetStopwatchActive(i);
			}
		}

		yield return new WaitForSeconds(0.5f);
		if(OnCallMenuButtonPanel != null) OnCallMenuButtonPanel();

		GuiManager.Instance.canUseControllerButtons = true;
	}
}
