/// <summary>
/// Focuses the first challenge level button when the challenge levels are called.
/// </summary>
public class ChallangeLevelSelectionFirstButtonFocus : UIButtonFocus
{
	void OnEnable()
	{
		GuiManagerMainMenu.OnCallChallengeLevels += FocusButton;
	}

	void OnDisable()
	{
		GuiManagerMainMenu.OnCallChallengeLevels -= FocusButton;
	}
}
