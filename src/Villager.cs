using UnityEngine;

/// <summary>
/// A villager to save; the player's touch finds it once.
/// </summary>
public class Villager : MonoBehaviour
{
	public bool foundVillager;

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.CompareTag("Player") && !foundVillager)
		{
			foundVillager = true;
			GameManager.Instance.FoundVillager();
		}
	}
}
