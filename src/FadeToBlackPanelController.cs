/*
 * Overlay that fades in, after the inherited delay, whenever the main menu or game manager loads,
 * restarts or resets a level or the menu.
 */
using UnityEngine;

public class FadeToBlackPanelController : MainMenuPanelController {

	void OnEnable(){
		MainMenuManager.OnLoadLevel += PanelBringInForward;

		GameManager.OnRestartLevel += PanelBringInForward;
		GameManager.OnResettingLevel += PanelBringInForward;

		GameManager.OnLoadMainMenu += PanelBringInForward;
		GameManager.OnLoadNextLevel += PanelBringInForward;
		GameManager.OnLoadLevel += PanelBringInForward;
	}

	void OnDisable(){
		MainMenuManager.OnLoadLevel -= PanelBringInForward;

		GameManager.OnRestartLevel -= PanelBringInForward;
		GameManager.OnResettingLevel -= PanelBringInForward;

		GameManager.OnLoadMainMenu -= PanelBringInForward;
		GameManager.OnLoadNextLevel -= PanelBringInForward;
		GameManager.OnLoadLevel -= PanelBringInForward;
	}

	/// <summary>
	/// Fades out at scene start, so an overlay set active on Awake reveals the scene; an inactive
	/// one is left unchanged.
	/// </summary>
	void Start(){
		PanelDismissBack ();
	}
}
