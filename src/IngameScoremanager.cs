/*
 * Runs the end-of-level score display as a timed chain of static events that the panel controllers
 * listen to. At level end it plays a sound, then either shows the card-information panel first or
 * goes straight to the score sequence. With the card panel, the sequence waits for that panel's
 * dismiss event. The sequence dims the screen and shows the score panel. It then reveals each
 * found villager and the chest with pauses and sounds, and next the coins and the menu buttons.
 * Last, it enables controller buttons in GuiManager.
 */
using UnityEngine;
using System.Collections;

public class IngameScoremanager : MonoBehaviour
{
	public static event System.Action OnCallScoreBlackPanel;
	public static event System.Action OnCallMainScorePanel;
	public static event System.Action<int> OnSetVillagerActive;
	public static event System.Action OnSetChestActive;
	public static event System.Action OnCallCoinsPanel;
	public static event System.Action OnCallMenuButtonPanel;
	public static event System.Action OnCallCardInformationPanel;

	AudioClip _sfxEndOfLevel;
	AudioClip _sfxVillagerFound;
	AudioClip _sfxChestFound;
	AudioClip _sfxPanelMove;

	void Awake()
	{
		ParentToSelectedObject.ParentToObjectWithTag(transform, "Managers");

		//load audio clips from Resources folder
		_sfxEndOfLevel = Resources.Load("Audio/InGame/sfxEndOfLevel") as AudioClip;
		_sfxVillagerFound = Resources.Load("Audio/InGame/sfxVillager") as AudioClip;
		_sfxChestFound = Resources.Load("Audio/InGame/sfxChest") as AudioClip;
		_sfxPanelMove = Resources.Load("Audio/InGame/sfxPanelMove") as AudioClip;
	}

	void OnEnable()
	{
		GameManager.OnEndOfLevel += EndOfLevel;
		IngameCardInformationPanelController.OnCardInformationPanelDismiss += CallScore;
	}

	void OnDisable()
	{
		GameManager.OnEndOfLevel -= EndOfLevel;
		IngameCardInformationPanelController.OnCardInformationPanelDismiss -= CallScore;
	}

	IEnumerator ScoreSequence()
	{
		if(OnCallScoreBlackPanel != null) OnCallScoreBlackPanel();
		yield return new WaitForSeconds(1f);
		if(OnCallMainScorePanel != null)OnCallMainScorePanel();

		//waiting for villagers
		for(int i=0; i < 3; i++)
		{
			// Villager slots 0 to 2 are checked in order, and only found ones cost a 0.75 second
			// wait. Two found villagers, for example, add 1.5 seconds before the chest step.
			if(GameManager.Instance.villagers[i].foundVillager)
			{
				yield return new WaitForSeconds(0.75f);
				if(OnSetVillagerActive != null)OnSetVillagerActive(i);
				//sfx
				if(_sfxVillagerFound != null)
					AudioManager.Instance.PlayOneShot(_sfxVillagerFound);
			}
		}

		//waiting for chest
		if(GameManager.Instance.foundChest)
		{
			yield return new WaitForSeconds(0.75f);
			if(OnSetChestActive != null)OnSetChestActive();
			//sfx
			if(_sfxChestFound != null)
				AudioManager.Instance.PlayOneShot(_sfxChestFound);
		}

		yield return new WaitForSeconds(0.75f);
		if(OnCallCoinsPanel != null)OnCallCoinsPanel();

		yield return new WaitForSeconds(0.5f);
		if(OnCallMenuButtonPanel != null)OnCallMenuButtonPanel();
		//sfx
		if(_sfxPanelMove != null)
			AudioManager.Instance.PlayOneShot(_sfxPanelMove);

		// GUI controller input is enabled only at the very end, after the menu buttons panel has
		// been called.
		GuiManager.Instance.canUseControllerButtons = true;
	}

	IEnumerator CallCardInformationPanel()
	{
		//save a bool that, so we only show this once per savegame
		SaveData.SetBool("ShowedInGameCardInformation", true);

		yield return new WaitForSeconds(1f);
		if(OnCallCardInformationPanel != null) OnCallCardInformationPanel();
	}

	void EndOfLevel()
	{
		//sfx
		if(_sfxEndOfLevel != null)
			AudioManager.Instance.PlayOneShot(_sfxEndOfLevel);

		//show the card info only once, when enough gold is saved and no card is owned yet
		if(!SaveData.GetBool("ShowedInGameCardInformation", false) && SaveData.GetInt("SavedGoldCount", 0) > 1500 && SaveData.GetInt("CurrentCardCount", 0) == 0)
		{
			// The score sequence does not start here; it starts when the card panel raises its
			// dismiss event, which is wired to CallScore.
			StartCoroutine(CallCardInformationPanel());
		}
		else
		{
			CallScore();
		}
	}

	void CallScore()
	{
		StartCoroutine(ScoreSequence());
	}
}
