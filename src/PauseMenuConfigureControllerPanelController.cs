/*
 * Shows the controller-configuration panel during button configuration. Entering configuration
 * makes it fully visible and clickable. Exiting or pressing back hides it and lets clicks through.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class PauseMenuConfigureControllerPanelController : MonoBehaviour
{
	CanvasGroup _canvasGroup;

	void Awake()
	{
		_canvasGroup = GetComponent<CanvasGroup>();

		SetCanvasGroupActive(false);
	}

	void OnEnable()
	{
		GuiManager.OnEnterConfigureButtons += PanelBringInForward;
		GuiManager.OnExitConfigureButtons += PanelDismissBack;
		GuiManager.OnPressedBackButton += PanelDismissBack;
	}

	void OnDisable()
	{
		GuiManager.OnEnterConfigureButtons -= PanelBringInForward;
		GuiManager.OnExitConfigureButtons -= PanelDismissBack;
		GuiManager.OnPressedBackButton -= PanelDismissBack;
	}

	void SetCanvasGroupActive(bool isActive)
	{
		float alpha = isActive ? 1f : 0f;

		_canvasGroup.alpha = alpha;
		_canvasGroup.blocksRaycasts = isActive;
	}

	void PanelBringInForward()
	{
		if(JoystickConnectionStatus.Instance.joystickConnected)
		{
			// With a joystick connected, the current selection is cleared so that no pause-menu
			// button stays selected while this panel is up.
			EventSystem.current.SetSelectedGameObject(null);
		}
		SetCanvasGroupActive(true);
	}

	void PanelDismissBack()
	{
		SetCanvasGroupActive(false);
	}
}
