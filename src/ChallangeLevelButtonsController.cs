using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A challenge level button: an open one loads its level, a locked one warns how many villagers it
/// needs.
/// </summary>
public class ChallangeLevelButtonsController : MonoBehaviour
{
	public int levelID;
	public bool isUnlocked;

	Button _button;

	void Awake()
	{
		_button = GetComponent<Button>();
	}

	void OnEnable()
	{
		_button.onClick.AddListener(ButtonClicked);
	}

	void OnDisable()
	{
		_button.onClick.RemoveListener(ButtonClicked);
	}

	void ButtonClicked()
	{
		if(isUnlocked)
		{
			FindObjectOfType<MainMenuManager>().LoadLevel("ChallengeLevel" + levelID);
		}
		else
		{
			// The same villager total that the button instantiater requires.
			UnitySingleton<GuiManagerMainMenu>.Instance.CallWarningPanel((levelID - 1) * 10);
		}
	}
}
