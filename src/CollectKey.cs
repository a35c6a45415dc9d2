using UnityEngine;

/// <summary>
/// The level's key; the player takes it by touching it.
/// </summary>
public class CollectKey : MonoBehaviour
{
	public static event System.Action OnPlayerHasTakeTheKey;

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.CompareTag("Player"))
		{
			if(OnPlayerHasTakeTheKey != null) OnPlayerHasTakeTheKey();
			Destroy(gameObject);
		}
	}
}
