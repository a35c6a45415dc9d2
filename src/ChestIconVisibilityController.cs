/*
 * Swaps the empty chest icon for the full one when a chest is found, either live through the event
 * or at Start from the saved flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChestIconVisibilityController : MonoBehaviour
{
	public Image chestIconEmpty;
	public Image chestIconFull;

	void Awake()
	{
		chestIconFull.enabled = false;
	}

	void OnEnable()
	{
		GameManager.OnFoundChest += FoundChest;
	}

	void OnDisable()
	{
		GameManager.OnFoundChest -= FoundChest;
	}

	void Start()
	{
		// Restores the found state from GameManager's saved flag by reusing the event handler.
		if(GameManager.Instance.savedFoundChest)
		{
			FoundChest();
		}
	}

	void FoundChest()
	{
		chestIconEmpty.enabled = false;
		chestIconFull.enabled = true;
	}
}
