using UnityEngine;

/// <summary>
/// Reads the input buttons.
/// </summary>
public class InputManager : UnitySingleton<InputManager>
{
	public bool GetButtonDown(string buttonName)
	{
		return Input.GetButtonDown(buttonName);
	}
}
