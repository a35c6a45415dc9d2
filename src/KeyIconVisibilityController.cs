/*
 * Shows the key icon while the player holds a key: it is hidden on wake, shown when a key is taken
 * and hidden again when a door uses it.
 */
using UnityEngine;
using UnityEngine.UI;

public class KeyIconVisibilityController : MonoBehaviour
{
	public Image keyIcon;

	void Awake()
	{
		SetKeyIconActive(false);
	}

	void OnEnable()
	{
		CollectKey.OnPlayerHasTakeTheKey += GetKey;
		Door.OnPlayerHasUsedTheKey += UseKey;
	}

	void OnDisable()
	{
		CollectKey.OnPlayerHasTakeTheKey -= GetKey;
		Door.OnPlayerHasUsedTheKey -= UseKey;
	}

	void SetKeyIconActive(bool isActive)
	{
		keyIcon.enabled = isActive;
	}

	void GetKey()
	{
		SetKeyIconActive(true);
	}

	void UseKey()
	{
		SetKeyIconActive(false);
	}
}
