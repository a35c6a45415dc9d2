/*
 * Shows one stopwatch icon, chosen by id, when it was achieved before or when the challenge score
 * manager activates that id.
 */
using UnityEngine;
using UnityEngine.UI;

public class StopwatchPanelController : MonoBehaviour
{
	public int id;

	public Image stopwatchIcon;

	void OnEnable()
	{
		ChallangeScoremanager.OnSetStopwatchActive += ActivateStopWatch;
	}

	void OnDisable()
	{
		ChallangeScoremanager.OnSetStopwatchActive -= ActivateStopWatch;
	}

	void Start()
	{
		stopwatchIcon.enabled = TimeLevelManager.Instance.savedAchievedStopWatch[id];
	}

	void ActivateStopWatch(int stopwatchId)
	{
		// Every panel receives each activation, and only the one whose id matches turns its icon
		// on.
		if(stopwatchId == id)
		{
			stopwatchIcon.enabled = true;
		}
	}
}
