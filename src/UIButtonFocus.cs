using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Selects its own button in the event system.
/// </summary>
public class UIButtonFocus : MonoBehaviour
{
	public void FocusButton()
	{
		EventSystem.current.SetSelectedGameObject(gameObject);
	}
}
