/*
 * Mirrors the life count and the one-time extra life on HUD icons. Each event changes one icon,
 * chosen from GameManager's current lifeCount.
 */
using UnityEngine;
using UnityEngine.UI;

public class LifeIconVisibilityController : MonoBehaviour
{
	public Image extraOneTimeLifeIcon;

	public Image[] lifeIcons = new Image[3];

	void Awake()
	{
		extraOneTimeLifeIcon.enabled = GameManager.Instance.extraOneTimeLife;
	}

	void OnEnable()
	{
		GameManager.OnDecreaseLifeCount += DecreaseLifeCount;
		GameManager.OnIncreaseLifeCount += IncreaseLifeCount;
		GameManager.OnUseExtraLife += UseExtraLife;
	}

	void OnDisable()
	{
		GameManager.OnDecreaseLifeCount -= DecreaseLifeCount;
		GameManager.OnIncreaseLifeCount -= IncreaseLifeCount;
		GameManager.OnUseExtraLife -= UseExtraLife;
	}

	void DecreaseLifeCount()
	{
		// The current lifeCount is the index here, so a count of 2 hides lifeIcons[2], the third
		// icon.
		int id = GameManager.Instance.lifeCount;
		lifeIcons[id].enabled = false;
	}

	void IncreaseLifeCount()
	{
		// Here the count minus one is the index, so a count of 3 shows lifeIcons[2].
		int id = GameManager.Instance.lifeCount - 1;
		lifeIcons[id].enabled = true;
	}

	void UseExtraLife()
	{
		extraOneTimeLifeIcon.enabled = false;
	}
}
