/*
 * Exercises the level, boss, challenge and story scenes. Each test loads a scene through
 * SceneTest, calls GameManager, GuiManager and scene scripts directly, advances simulated
 * 1/60-second frames with Wait, then reads the HUD back by object name. Save keys set before Load
 * decide what a scene starts with, and several tests load a scene a second time to check what the
 * first run stored. Touch stands in for the player walking into a trigger, while Icons and Seconds
 * turn HUD images and timer text into values the assertions can compare.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

public class LevelTests : SceneTest
{
	static GameManager Game
	{
		get { return GameManager.Instance; }
	}

	static void Touch(string name)
	{
		// Sends OnTriggerEnter2D, with the Player's Collider2D as argument, to the last component
		// on the named object, so pickups, doors and villagers react as if the player had walked
		// into them.
		Host.Send(Find(name).GetComponents<Component>().Last(), "OnTriggerEnter2D", Find("Player").GetComponent<Collider2D>());
	}

	static float Seconds(string name)
	{
		// Trailing apostrophes are trimmed before parsing, and the invariant culture fixes '.' as
		// the decimal separator, so a counter reading "30.0'" yields 30.0.
		return float.Parse(TextOf(name).TrimEnd('\''), System.Globalization.CultureInfo.InvariantCulture);
	}

	static bool[] Icons(string prefix, int count)
	{
		// Reads names prefix0 up to prefix(count-1); for "ManaIcon" and 4 that is ManaIcon0 to
		// ManaIcon3, each reported as its Image's enabled flag.
		return Enumerable.Range(0, count).Select(i => Shown(prefix + i)).ToArray();
	}

	/// <summary>
	/// With ExtraMana and FullManaOnStartup set, all four mana icons start lit; two UseMana calls
	/// clear the last two, and one GetMana relights all four.
	/// </summary>
	[Fact]
	public void HudFollowsLivesManaKeyChestGoldAndVillagers()
	{
		SaveData.SetBool("FullManaOnStartup", true);
		SaveData.SetBool("ExtraMana", true);
		SaveData.SetBool("ExtraOneTimeLife", true);
		Load("Level1");
		Wait(0.1f);
		Assert.Equal(new[] { true, true, true, true }, Icons("ManaIcon", 4));
		Game.UseMana();
		Game.UseMana();
		Assert.Equal(new[] { true, true, false, false }, Icons("ManaIcon", 4));
		Game.GetMana();
		Assert.Equal(new[] { true, true, true, true }, Icons("ManaIcon", 4));

		// Two losses leave one of three life icons; the third loss spends the extra life instead,
		// hiding ExtraLifeIcon while lifeCount stays at 1.
		Game.DecreaseLifeCount();
		Game.DecreaseLifeCount();
		Assert.Equal(new[] { true, false, false }, Icons("LifeIcon", 3));
		Assert.True(Shown("ExtraLifeIcon"));
		Game.DecreaseLifeCount();
		Assert.False(Shown("ExtraLifeIcon"));
		Assert.Equal(1, Game.lifeCount);
		Game.IncreaseLifeCount();
		Assert.Equal(new[] { true, true, false }, Icons("LifeIcon", 3));

		Touch("Key");
		Assert.True(Shown("KeyImage"));
		// Entering the door uses up the key: its HUD image goes out and the door object no longer
		// exists.
		Touch("Door");
		Assert.False(Shown("KeyImage"));
		Assert.Null(Find("Door"));

		Game.FoundChest();
		Assert.True(Shown("ChestFullImage"));
		Game.CollectGold(25);
		Assert.Equal("25", TextOf("CoinText"));

		Touch("Villager1");
		// SavedPanel is fully shown 0.6 s after the villager is touched and has faded out by 1.85
		// s.
		Wait(0.6f);
		Assert.Equal(1f, Alpha("SavedPanel"));
		Wait(1.25f);
		Assert.Equal(0f, Alpha("SavedPanel"));
	}

	/// <summary>
	/// ExtraMana alone starts the level with no mana and the extra slot shown empty; UseMana at
	/// zero stays at 0, and one GetMana fills all four at once.
	/// </summary>
	[Fact]
	public void LivesAndManaStayInBounds()
	{
		SaveData.SetBool("ExtraMana", true);
		Load("Level1");
		Wait(0.1f);
		Assert.Equal(new[] { false, false, false, false }, Icons("ManaIcon", 4));
		Assert.True(Shown("ExtraManaEmptyIcon"));
		Game.UseMana();
		Assert.Equal(0, Game.manaCount);
		Game.GetMana();
		Assert.Equal(4, Game.manaCount);

		// Lives cap at 3; losing all three with no extra life fades to black within 0.6 s, and 0.5
		// s later lifeCount reads 3 again.
		Game.IncreaseLifeCount();
		Assert.Equal(3, Game.lifeCount);
		Game.DecreaseLifeCount();
		Game.DecreaseLifeCount();
		Game.DecreaseLifeCount();
		Wait(0.6f);
		Assert.Equal(1f, Alpha("FadeToBlackPanel"));
		Wait(0.5f);
		Assert.Equal(3, Game.lifeCount);
	}

	[Fact]
	public void PauseAndControllerSetup()
	{
		Load("Level1");
		// Set before Wait so the first frames already run with a joystick name reported;
		// ResumeButton is then expected as the selected object when pausing.
		Host.joystickName = "Pad";
		Wait(0.1f);
		Game.PauseTheGame(true);
		// Pausing stops scaled time, shows the pause and black panels, and selects ResumeButton.
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(new[] { 1f, 1f }, new[] { Alpha("PausePanel"), Alpha("BlackPanel") });
		Assert.Same(Find("ResumeButton"), EventSystem.current.currentSelectedGameObject);

		GuiManager.Instance.EnterConfigureButtons();
		Assert.Equal(new[] { 0f, 1f }, new[] { Alpha("PausePanel"), Alpha("ConfigureControllerPanel") });
		// A lower sibling index draws earlier in Unity UI, so BlackPanel must sit behind
		// ConfigureControllerPanel while configuring and in front of it again after Back.
		Assert.True(Find("BlackPanel").transform.GetSiblingIndex() < Find("ConfigureControllerPanel").transform.GetSiblingIndex());
		Assert.Null(EventSystem.current.currentSelectedGameObject);

		GuiManager.Instance.PressedBackButton();
		Assert.Equal(new[] { 1f, 0f }, new[] { Alpha("PausePanel"), Alpha("ConfigureControllerPanel") });
		Assert.True(Find("BlackPanel").transform.GetSiblingIndex() > Find("ConfigureControllerPanel").transform.GetSiblingIndex());
		Assert.Same(Find("ResumeButton"), EventSystem.current.currentSelectedGameObject);
	}

	[Fact]
	public void EndOfLevelSavesAndRunsTheScore()
	{
		// Starting from 4 saved villagers, saving Villager0 and Villager2 must bring the total to
		// 6, and the 300 collected gold must be saved.
		SaveData.SetInt("TotalVillagerCount", 4);
		Load("Level2");
		Wait(0.1f);
		Game.CollectGold(300);
		Touch("Villager0");
		Touch("Villager2");
		Game.FoundChest();
		// AudioSource playback is read from console output, so standard output is redirected
		// around EndOfLevel and the 5.5 s score sequence, then restored before asserting.
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		Game.EndOfLevel();
		Wait(5.5f);
		Console.SetOut(console);

		Assert.Equal(new[] { 300, 6 }, new[] { SaveData.GetInt("SavedGoldCount"), SaveData.GetInt("TotalVillagerCount") });
		Assert.Equal(new[] { 1f, 1f, 1f, 1f }, new[] { Alpha("BlackPanel"), Alpha("ScorePanel"), Alpha("CoinsPanel"), Alpha("ScoreMenuButtons") });
		Assert.Equal(1f, Find("ScoreSprite").GetComponent<SpriteRenderer>().color.a);
		// The score buttons end their slide at y = -300 once the score sequence has run.
		Assert.Equal(-300f, Find("ScoreMenuButtons").GetComponent<RectTransform>().anchoredPosition.y);
		Assert.Equal("Level 2", TextOf("LevelNameText"));
		Assert.True(GuiManager.Instance.canUseControllerButtons);
		// Sounds are expected in this order: end of level, one per saved villager, chest, then the
		// panel move; the log prefix is stripped from each line.
		Assert.Equal(new[] { "sfxEndOfLevel", "sfxVillager", "sfxVillager", "sfxChest", "sfxPanelMove" }, output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(l => l.Replace("AudioSource plays ", "").Trim()));

		// Reloading the level shows the chest as already found, so EndOfLevel must have saved the
		// find.
		Load("Level2");
		Wait(0.1f);
		Assert.True(Shown("ChestFullImage"));
	}

	[Fact]
	public void CardHintComesFirstOnceAndIsDismissed()
	{
		// With 1600 saved gold, the card hint panel comes up instead of the score panel the first
		// time a level ends.
		SaveData.SetInt("SavedGoldCount", 1600);
		Load("Level1");
		Game.EndOfLevel();
		Wait(1.5f);
		Assert.Equal(1f, Alpha("CardInformationPanel"));
		Assert.Equal(0f, Alpha("ScorePanel"));

		// The first Escape stops the hint panel from taking clicks; after a second Escape,
		// clicking it dismisses it and the score panel appears by 1.6 s later.
		Host.PressButton("Escape");
		Wait(0.1f);
		Assert.False(Find("CardInformationPanel").GetComponent<CanvasGroup>().blocksRaycasts);
		Host.PressButton("Escape");
		Wait(0.1f);
		Find("CardInformationPanel").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
		Wait(1.6f);
		Assert.Equal(new[] { 0f, 1f }, new[] { Alpha("CardInformationPanel"), Alpha("ScorePanel") });

		// A second level end after a fresh load goes straight to the score panel, so the hint was
		// recorded as seen.
		Load("Level1");
		Game.EndOfLevel();
		Wait(1.5f);
		Assert.Equal(0f, Alpha("CardInformationPanel"));
		Assert.Equal(1f, Alpha("ScorePanel"));
	}

	[Fact]
	public void BossBannersFadeOutAndIn()
	{
		// The boss name banner is visible at load and has faded out by 3.1 s.
		Load("BossLevel2");
		Assert.Equal("!!! GOMOKU !!!", TextOf("BossNameText"));
		Assert.Equal(1f, Alpha("BossNamePanel"));
		Wait(3.1f);
		Assert.Equal(0f, Alpha("BossNamePanel"));

		// The defeat banner shows within 1.1 s and reuses the boss name.
		Object.FindObjectOfType<BossManager>().BossDefeated();
		Wait(1.1f);
		Assert.Equal(1f, Alpha("BossDefeatPanel"));
		Assert.Equal("!!! GOMOKU DEFEATED !!!", TextOf("BossDefeatText"));
	}

	[Fact]
	public void ChallengeLevelTimesTheRunAndAwardsStopwatches()
	{
		Load("ChallengeLevel4");
		Wait(0.3f);
		// The challenge briefing is shown at 0.3 s and gone once 30 s of play have elapsed; the
		// precision argument compares to one decimal place.
		Assert.Equal(1f, Alpha("ChallengeInformationPanel"));
		Game.GameHasStarted();
		Wait(30f);
		Assert.Equal(0f, Alpha("ChallengeInformationPanel"));
		Assert.Equal(30f, Seconds("TimeCounterText"), 1);

		// Clearing all five enemies ends the run: after 3.6 s the timer still reads 30, the score
		// buttons are shown, and the second and third stopwatch images are shown but not the
		// first.
		for(int i = 0; i < 5; i++) TimeLevelManager.Instance.DecreaseEnemyCount();
		Assert.Equal("0", TextOf("EnemyCounterText"));
		Wait(3.6f);
		Assert.Equal(new[] { false, true, true }, Enumerable.Range(0, 3).Select(i => Shown("StopwatchImage" + i)));
		Assert.Equal(1f, Alpha("ScoreMenuButtons"));
		Assert.Equal(30f, Seconds("TimeCounterText"), 1);

		// On a replay the briefing is not shown again, and the stopwatches from the earlier run
		// are still displayed.
		Load("ChallengeLevel4");
		Wait(0.3f);
		Assert.Equal(0f, Alpha("ChallengeInformationPanel"));
		Assert.Equal(new[] { false, true, true }, Enumerable.Range(0, 3).Select(i => Shown("StopwatchImage" + i)));

		// With no enemies cleared, the timer stops at 90 and the timeout panel is up by 90.6 s.
		Game.GameHasStarted();
		Wait(90.6f);
		Assert.Equal(1f, Alpha("TimeoutPanel"));
		Assert.Equal(90f, Seconds("TimeCounterText"), 1);
	}

	[Fact]
	public void SceneChangesFadeToBlackThenLoad()
	{
		// Each entry names the starting scene, the GameManager call that leaves it, and the scene
		// expected afterwards; for example, the next level after Level1 is BossLevel1 and after
		// BossLevel3 it is TheEnd.
		var changes = new (string from, Action change, string to)[]
		{
			("Level1", () => Game.RestartLevel(), "Level1"),
			("Level1", () => Game.LoadNextLevel(), "BossLevel1"),
			("BossLevel3", () => Game.LoadNextLevel(), "TheEnd"),
			("Level2", () => Game.LoadMainMenu(), "MainMenu"),
			("Level3", () => Game.LoadLevel("ChallengeLevel9"), "ChallengeLevel9"),
		};
		foreach(var (from, change, to) in changes)
		{
			Load(from);
			Wait(0.5f);
			// Pausing first lets the test check that every scene change puts Time.timeScale back
			// to 1.
			Game.PauseTheGame(true);
			GameObject oldCanvas = Find("Canvas");
			change();
			Wait(0.6f);
			Assert.Equal(1f, Alpha("FadeToBlackPanel"));
			Wait(0.45f);
			// A destroyed UnityEngine.Object is not a null reference, but its overloaded ==
			// reports null, so Assert.Null would not detect that the old canvas went away with the
			// old scene.
			Assert.True(oldCanvas == null);
			Assert.Equal(to, SceneManager.GetActiveScene().name);
			Assert.Equal(1f, Time.timeScale);
		}
	}

	[Fact]
	public void StoryIntroClearsBlackensAndLoadsTheFirstLevel()
	{
		// The intro opens on black; CallScene1 clears it within 1.3 s, and DismissBackScene7
		// darkens it again within 1.05 s.
		Load("Intro");
		StoryAnimationEvents story = Object.FindObjectOfType<StoryAnimationEvents>();
		Assert.Equal(1f, Alpha("BlackPanel"));
		story.CallScene1();
		Wait(1.3f);
		Assert.Equal(0f, Alpha("BlackPanel"));
		story.DismissBackScene7();
		Wait(1.05f);
		Assert.Equal(1f, Alpha("BlackPanel"));

		// CallFirstLevel switches to Level1 within 0.3 s.
		story.CallFirstLevel();
		Wait(0.3f);
		Assert.Equal("Level1", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void TheEndClearsAndBlackensAfterAPause()
	{
		Load("TheEnd");
		TheEndAnimationEvents theEnd = Object.FindObjectOfType<TheEndAnimationEvents>();
		// After CallScene2 the screen is clear by 1.55 s; after CallScene6 it stays clear for at
		// least 0.8 s and is black by 2.65 s.
		theEnd.CallScene2();
		Wait(1.55f);
		Assert.Equal(0f, Alpha("BlackPanel"));
		theEnd.CallScene6();
		Wait(0.8f);
		Assert.Equal(0f, Alpha("BlackPanel"));
		Wait(1.85f);
		Assert.Equal(1f, Alpha("BlackPanel"));
	}
}
