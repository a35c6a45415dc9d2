/*
 * Shows mana as up to four icons, with the fourth used only when GameManager has extraMana. Awake
 * fills or empties them from a saved startup flag. GetMana turns on every icon that applies, and
 * UseMana hides the icon at the current manaCount.
 */
using UnityEngine;
using UnityEngine.UI;

public class ManaIconVisibilityController : MonoBehaviour
{
	public Image extraManaEmptyIcon;
	public Image[] manaIcons = new Image[4];

	int currentManaCount
	{
		get
		{
			// Number of icons a refill turns on: 4 with extraMana, otherwise 3.
			return GameManager.Instance.extraMana ? 4 : 3;
		}
	}

	void Awake()
	{
		bool fullMana = SaveData.GetBool("FullManaOnStartup");
		SetManaIconsActive(fullMana);
	}

	void OnEnable()
	{
		GameManager.OnGetMana += GetMana;
		GameManager.OnUseMana += UseMana;
	}

	void OnDisable()
	{
		GameManager.OnGetMana -= GetMana;
		GameManager.OnUseMana -= UseMana;
	}

	void SetManaIconsActive(bool isActive)
	{
		extraManaEmptyIcon.enabled = GameManager.Instance.extraMana;

		for(int i=0; i < manaIcons.Length; i++)
		{
			manaIcons[i].enabled = isActive;
			// The fourth icon shows only with extraMana.
			if(i == 3)
			{
				manaIcons[i].enabled = isActive && GameManager.Instance.extraMana;
			}
		}
	}

	void GetMana()
	{
		for(int i=0; i < currentManaCount; i++)
		{
			manaIcons[i].enabled = true;
		}
	}

	void UseMana()
	{
		int id = GameManager.Instance.manaCount;
		// manaCount is the index of the icon to hide, so a count of 2 hides the third icon.
		manaIcons[id].enabled = false;
	}
}
