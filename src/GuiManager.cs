/*
 * Turns in-game menu button calls into static events for the panels to act on.
 */
using UnityEngine;

/// <summary>
/// The in-game menu buttons: controller setup and back.
/// </summary>
public class GuiManager : UnitySingleton<GuiManager>
{
	public static event System.Action OnEnterConfigureButtons;
	public static event System.Action OnExitConfigureButtons;
	public static event System.Action OnPressedBackButton;

	/// <summary>
	/// Set true by ChallangeScoremanager once its score sequence has finished.
	/// </summary>
	public bool canUseControllerButtons;

	public void EnterConfigureButtons()
	{
		if(OnEnterConfigureButtons != null) OnEnterConfigureButtons();
	}

	public void ExitConfigureButtons()
	{
		if(OnExitConfigureButtons != null) OnExitConfigureButtons();
	}

	public void PressedBackButton()
	{
		if(OnPressedBackButton != null) OnPressedBackButton();
	}
}
