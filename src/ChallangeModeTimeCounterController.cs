/*
 * Shows the challenge timer, refreshed every frame from timeCounter. At level end it writes
 * currentTime instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChallangeModeTimeCounterController : MonoBehaviour
{
	Text _text;

	void Awake()
	{
		_text = GetComponent<Text>();
		_text.text = TimeLevelManager.Instance.timeCounter.ToString();
	}

	void OnEnable()
	{
		GameManager.OnEndOfLevel += EndOfLevel;
	}

	void OnDisable()
	{
		GameManager.OnEndOfLevel -= EndOfLevel;
	}

	void Update()
	{
		// Floor after scaling by 100 truncates to two decimals instead of rounding, so 12.3456
		// shows as 12.34.
		_text.text = (Mathf.Floor(TimeLevelManager.Instance.timeCounter*100)/100).ToString() + "''";
	}

	void EndOfLevel()
	{
		_text.text = (Mathf.Floor(TimeLevelManager.Instance.currentTime*100)/100).ToString() + "''";
	}
}
