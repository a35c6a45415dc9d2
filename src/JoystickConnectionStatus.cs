using UnityEngine;

/// <summary>
/// Keeps joystickConnected in step with the joysticks plugged in.
/// </summary>
public class JoystickConnectionStatus : UnitySingleton<JoystickConnectionStatus>
{
	public bool joystickConnected;

	void Update()
	{
		joystickConnected = false;
		foreach(string joystickName in Input.GetJoystickNames())
		{
			if(!string.IsNullOrEmpty(joystickName))
			{
				joystickConnected = true;
			}
		}
	}
}
