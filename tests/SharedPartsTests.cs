/*
 * Checks behaviour that several scenes share: delayed menu panels, fades at zero time scale,
 * canvas scaling by aspect ratio, and the short-lived bomb.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SharedPartsTests : SceneTest
{
	/// <summary>
	/// Options appears between 0.4 s and 1.1 s after the call; a CallOpening made 0.2 s after
	/// CallOptions keeps Options hidden.
	/// </summary>
	[Fact]
	public void MenuPanelShowsAfterItsDelayAndALaterRequestCancelsAPendingOne()
	{
		Load("MainMenu");
		Wait(1f);
		GuiManagerMainMenu menu = GuiManagerMainMenu.Instance;

		menu.CallOptions();
		Wait(0.4f);
		Assert.Equal(0f, Alpha("OptionsPanel"));
		Wait(0.7f);
		Assert.Equal(1f, Alpha("OptionsPanel"));

		menu.CallOpening();
		Wait(0.5f);
		Assert.Equal(0f, Alpha("OptionsPanel"));

		menu.CallOptions();
		Wait(0.2f);
		menu.CallOpening();
		Wait(1.5f);
		Assert.Equal(0f, Alpha("OptionsPanel"));
		Assert.Equal(1f, Alpha("OpeningPanel"));
	}

	[Fact]
	public void FadeFinishesAtTimeScaleZero()
	{
		// The fade must still complete within 0.5 s while time is stopped.
		Time.timeScale = 0f;
		Load("MainMenu");
		Wait(0.5f);
		Assert.Equal(0f, Alpha("FadeToBlackPanel"));
	}

	/// <summary>
	/// A 1920x1080 screen gives a match of 1, while the 1024x768 and 1400x1000 screens give lower
	/// values.
	/// </summary>
	[Theory]
	[InlineData(1920, 1080, 1f)]
	[InlineData(1024, 768, 0.658f)]
	[InlineData(1400, 1000, 0.5594f)]
	public void CanvasScalerMatchFollowsTheAspectRatio(int width, int height, float match)
	{
		Screen.width = width;
		Screen.height = height;
		Load("MainMenu");
		Assert.Equal(match, Object.FindObjectOfType<CanvasScaler>().matchWidthOrHeight, 3);
	}

	[Fact]
	public void BombIsGoneHalfASecondAfterItAppears()
	{
		Load("Level1");
		Wait(0.45f);
		Assert.NotNull(Find("Bomb"));
		Wait(0.1f);
		Assert.Null(Find("Bomb"));
	}
}
