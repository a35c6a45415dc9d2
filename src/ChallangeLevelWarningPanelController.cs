/*
 * Shows how many more villagers a locked challenge level needs, then fades the panel in with the
 * inherited delayed handler.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChallangeLevelWarningPanelController : MainMenuPanelController {

	Text _warningText;

	int _currentSavedVillager;

	public override void Awake ()
	{
		_warningText = GetComponentInChildren<Text> ();

		// Read once at Awake, so counts saved later in the scene are not reflected.
		_currentSavedVillager = SaveData.GetInt ("TotalVillagerCount", 0);

		base.Awake ();
	}

	void OnEnable(){
		GuiManagerMainMenu.OnDismissChallengeWarningPanel += PanelDismissBack;
		GuiManagerMainMenu.OnCallWarningPanel += CallWarningPanel;
	}

	void OnDisable(){
		GuiManagerMainMenu.OnDismissChallengeWarningPanel -= PanelDismissBack;
		GuiManagerMainMenu.OnCallWarningPanel -= CallWarningPanel;
	}

	void CallWarningPanel( int villagerCount ){
		// A level needing 30 with 12 saved shows 18.
		_warningText.text = "You need to save ''" + (villagerCount - _currentSavedVillager) + "'' or more villagers\nto unlock this level";
		PanelBringInForward ();
	}
}
