/*
 * Holds a level's running state, loads saved progress in Awake and writes it back in EndOfLevel,
 * and raises a static event after each change for the HUD and panels. Scene changes raise their
 * event first and load after a one-second realtime wait, so listeners can fade out before the
 * load.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// A level's state (lives, mana, chest, gold, villagers) and its scene changes; the HUD listens to
/// the events, raised after the state has changed.
/// </summary>
public class GameManager : UnitySingleton<GameManager>
{
	public static event System.Action<bool> OnPauseTheGame;
	public static event System.Action OnEndOfLevel;
	public static event System.Action OnRestartLevel;
	public static event System.Action OnResettingLevel;
	public static event System.Action OnLoadMainMenu;
	public static event System.Action OnLoadNextLevel;
	public static event System.Action OnLoadLevel;
	public static event System.Action OnGameHasStarted;
	public static event System.Action OnDecreaseLifeCount;
	public static event System.Action OnIncreaseLifeCount;
	public static event System.Action OnUseExtraLife;
	public static event System.Action OnGetMana;
	public static event System.Action OnUseMana;
	public static event System.Action OnFoundChest;
	public static event System.Action<int> OnCollectGold;
	public static event System.Action OnFoundVillager;

	const int maxLifeCount = 3;

	public int levelID = 1;
	public string nextLevelName;
	public Villager[] villagers = new Villager[0];

	public bool foundChest;
	public bool savedFoundChest;
	public bool extraOneTimeLife;
	public bool extraMana;

	public int lifeCount = maxLifeCount;
	public int manaCount;
	public int goldCountTotal;

	bool _gameHasStarted;

	/// <summary>
	/// Four with the extra mana card, else three.
	/// </summary>
	int maxManaCount
	{
		get
		{
			return extraMana ? 4 : 3;
		}
	}

	string chestKey
	{
		get
		{
			return "FoundChestLevel" + levelID;
		}
	}

	void Awake()
	{
		goldCountTotal = SaveData.GetInt("SavedGoldCount", 0);
		savedFoundChest = SaveData.GetBool(chestKey);
		extraMana = SaveData.GetBool("ExtraMana");
		extraOneTimeLife = SaveData.GetBool("ExtraOneTimeLife");
		// Must come after extraMana is read, since the full amount depends on it: 4 with the extra
		// mana card, else 3.
		manaCount = SaveData.GetBool("FullManaOnStartup") ? maxManaCount : 0;
	}

	public void PauseTheGame(bool paused)
	{
		// Time scale 0 freezes scaled time while paused.
		Time.timeScale = paused ? 0f : 1f;
		if(OnPauseTheGame != null) OnPauseTheGame(paused);
	}

	public void GameHasStarted()
	{
		if(!_gameHasStarted)
		{
			_gameHasStarted = true;
			if(OnGameHasStarted != null) OnGameHasStarted();
		}
	}

	/// <summary>
	/// At the last life the extra one-time life is used if there is one, else the level resets.
	/// </summary>
	public void DecreaseLifeCount()
	{
		// This method never takes lifeCount below 1: at 1 with the extra life, that life is spent
		// and lifeCount stays 1; at 1 without it, the level reloads.
		if(lifeCount > 1)
		{
			lifeCount--;
			if(OnDecreaseLifeCount != null) OnDecreaseLifeCount();
		}
		else if(extraOneTimeLife)
		{
			extraOneTimeLife = false;
			// Saved at once, so the extra life stays spent even if the level is not finished.
			SaveData.SetBool("ExtraOneTimeLife", false, true);
			if(OnUseExtraLife != null) OnUseExtraLife();
		}
		else
		{
			if(OnResettingLevel != null) OnResettingLevel();
			StartCoroutine(LoadSceneAfterFade(SceneManager.GetActiveScene().name));
		}
	}

	public void IncreaseLifeCount()
	{
		if(lifeCount < maxLifeCount)
		{
			lifeCount++;
			if(OnIncreaseLifeCount != null) OnIncreaseLifeCount();
		}
	}

	public void GetMana()
	{
		manaCount = maxManaCount;
		if(OnGetMana != null) OnGetMana();
	}

	public void UseMana()
	{
		// Using mana at zero does nothing and raises no event.
		if(manaCount > 0)
		{
			manaCount--;
			if(OnUseMana != null) OnUseMana();
		}
	}

	public void FoundChest()
	{
		foundChest = true;
		if(OnFoundChest != null) OnFoundChest();
	}

	public void CollectGold(int amount)
	{
		goldCountTotal += amount;
		// Listeners get the running total, which began at the saved gold, not the amount just
		// collected.
		if(OnCollectGold != null) OnCollectGold(goldCountTotal);
	}

	public void FoundVillager()
	{
		if(OnFoundVillager != null) OnFoundVillager();
	}

	/// <summary>
	/// Saves the gold, the villagers found and the chest, then raises the end of the level.
	/// </summary>
	public void EndOfLevel()
	{
		int villagerCount = 0;
		foreach(Villager villager in villagers)
		{
			if(villager.foundVillager) villagerCount++;
		}

		SaveData.SetInt("SavedGoldCount", goldCountTotal);
		// This run's found villagers are added to the stored total.
		SaveData.SetInt("TotalVillagerCount", SaveData.GetInt("TotalVillagerCount", 0) + villagerCount);
		// A chest found in an earlier run stays saved; a run without it never clears the key.
		if(foundChest) SaveData.SetBool(chestKey, true);
		// Saved before OnEndOfLevel, so its listeners run with the progress already written.
		PlayerPrefs.Save();

		if(OnEndOfLevel != null) OnEndOfLevel();
	}

	public void RestartLevel()
	{
		if(OnRestartLevel != null) OnRestartLevel();
		StartCoroutine(LoadSceneAfterFade(SceneManager.GetActiveScene().name));
	}

	public void LoadMainMenu()
	{
		if(OnLoadMainMenu != null) OnLoadMainMenu();
		StartCoroutine(LoadSceneAfterFade("MainMenu"));
	}

	public void LoadNextLevel()
	{
		if(OnLoadNextLevel != null) OnLoadNextLevel();
		StartCoroutine(LoadSceneAfterFade(nextLevelName));
	}

	public void LoadLevel(string sceneName)
	{
		if(OnLoadLevel != null) OnLoadLevel();
		StartCoroutine(LoadSceneAfterFade(sceneName));
	}

	/// <summary>
	/// Waits for the fade to black in realtime, since the game may be paused.
	/// </summary>
	IEnumerator LoadSceneAfterFade(string sceneName)
	{
		// Realtime, because a paused game has timeScale 0 and a scaled wait would never finish.
		yield return new WaitForSecondsRealtime(1f);
		// Restores normal speed so the next scene does not start paused.
		Time.timeScale = 1f;
		SceneManager.LoadScene(sceneName);
	}
}
