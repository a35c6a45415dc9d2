/*
 * Shows the pause menu while the game is paused and gives way to the configuration panel. Entering
 * configuration hides the menu, and exiting or pressing back brings it back. Every change goes
 * through SetCanvasGroupActive, so visibility and click blocking are always switched together, all
 * or nothing.
 */
using UnityEngine;

public class PauseMenuPanelController : MonoBehaviour
{
	CanvasGroup _canvasGroup;

	void Awake()
	{
		_canvasGroup = GetComponent<CanvasGroup>();

		SetCanvasGroupActive(false);
	}

	void OnEnable()
	{
		GameManager.OnPauseTheGame += ActivatePanel;
		GuiManager.OnEnterConfigureButtons += PanelDismissBack;
		GuiManager.OnExitConfigureButtons += PanelBringInForward;
		GuiManager.OnPressedBackButton += PanelBringInForward;
	}

	void OnDisable()
	{
		GameManager.OnPauseTheGame -= ActivatePanel;
		GuiManager.OnEnterConfigureButtons -= PanelDismissBack;
		GuiManager.OnExitConfigureButtons -= PanelBringInForward;
		GuiManager.OnPressedBackButton -= PanelBringInForward;
	}

	void SetCanvasGroupActive(bool isActive)
	{
		float alpha = isActive ? 1f : 0f;

		_canvasGroup.alpha = alpha;
		_canvasGroup.blocksRaycasts = isActive;
	}
		
	void ActivatePanel(bool paused)
	{
		SetCanvasGroupActive(paused);
	}

	void PanelBringInForward()
	{
		SetCanvasGroupActive(true);
	}

	void PanelDismissBack()
	{
		SetCanvasGroupActive(false);
	}
}
