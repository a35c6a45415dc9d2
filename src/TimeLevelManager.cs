using UnityEngine;

/// <summary>
/// The clock and enemy count of a challenge level: the time counts from the start of play until
/// the end of the level or the time limit.
/// </summary>
public class TimeLevelManager : UnitySingleton<TimeLevelManager>
{
	public static event System.Action OnDecreaseEnemyCount;
	public static event System.Action OnTimeOut;

	public float timeCounter;
	public float currentTime;
	public int totalEnemyCount;
	public float timeLimit = 60f;
	public float[] stopwatchTimes = new float[3];
	public bool[] savedAchievedStopWatch = new bool[3];

	bool _isCounting;

	void Awake()
	{
		for(int i = 0; i < savedAchievedStopWatch.Length; i++)
		{
			savedAchievedStopWatch[i] = SaveData.GetBool(StopwatchSaveKey(i));
		}
	}

	/// <summary>
	/// The save key of this level's stopwatch with the given index.
	/// </summary>
	public string StopwatchSaveKey(int index)
	{
		return "ChallengeLevel" + GameManager.Instance.levelID + "Stopwatch" + index;
	}

	void OnEnable()
	{
		GameManager.OnGameHasStarted += StartCounting;
		GameManager.OnEndOfLevel += EndOfLevel;
	}

	void OnDisable()
	{
		GameManager.OnGameHasStarted -= StartCounting;
		GameManager.OnEndOfLevel -= EndOfLevel;
	}

	void Update()
	{
		if(_isCounting)
		{
			timeCounter += Time.deltaTime;
			if(timeCounter >= timeLimit)
			{
				timeCounter = timeLimit;
				_isCounting = false;
				if(OnTimeOut != null) OnTimeOut();
			}
		}
	}

	void StartCounting()
	{
		_isCounting = true;
	}

	void EndOfLevel()
	{
		_isCounting = false;
		currentTime = timeCounter;
	}

	/// <summary>
	/// One enemy fewer; the last one ends the level.
	/// </summary>
	public void DecreaseEnemyCount()
	{
		totalEnemyCount--;
		if(OnDecreaseEnemyCount != null) OnDecreaseEnemyCount();

		if(totalEnemyCount <= 0)
		{
			GameManager.Instance.EndOfLevel();
		}
	}
}
