/*
 * Focuses the resume button through the inherited FocusButton when the game pauses or the player
 * returns from button configuration. Unpausing leaves focus as it is.
 */
using UnityEngine;

public class PauseMenuResumeButtonFocus : UIButtonFocus
{
	void OnEnable()
	{
		GameManager.OnPauseTheGame += GamePaused;

		GuiManager.OnExitConfigureButtons += FocusButton;
		GuiManager.OnPressedBackButton += FocusButton;
	}

	void OnDisable()
	{
		GameManager.OnPauseTheGame -= GamePaused;
		GuiManager.OnExitConfigureButtons -= FocusButton;
		GuiManager.OnPressedBackButton -= FocusButton;
	}

	void GamePaused(bool paused)
	{
		if(paused)
		{
			FocusButton();
		}
	}
}
