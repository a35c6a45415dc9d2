using UnityEngine;

/// <summary>
/// A locked door; the player opens it by touching it with the key.
/// </summary>
public class Door : MonoBehaviour
{
	public static event System.Action OnPlayerHasUsedTheKey;

	bool _hasKey;

	void OnEnable()
	{
		CollectKey.OnPlayerHasTakeTheKey += KeyTaken;
	}

	void OnDisable()
	{
		CollectKey.OnPlayerHasTakeTheKey -= KeyTaken;
	}

	void KeyTaken()
	{
		_hasKey = true;
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.CompareTag("Player") && _hasKey)
		{
			if(OnPlayerHasUsedTheKey != null) OnPlayerHasUsedTheKey();
			Destroy(gameObject);
		}
	}
}
