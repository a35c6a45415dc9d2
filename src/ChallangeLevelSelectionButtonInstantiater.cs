/*
 * Builds the 3x3 grid of challenge level buttons at Awake. For each of the nine levels it picks
 * the unlocked or locked prefab from the saved villager count, then wires directional navigation
 * between neighbouring cells and marks the first button for initial focus.
 */
using UnityEngine;
using UnityEngine.UI;

using System;

using Random = UnityEngine.Random;

public class ChallangeLevelSelectionButtonInstantiater : MonoBehaviour {

	public GameObject challengeLevelButtons;
	public GameObject challengeLevelLockedButton;

	public RectTransform challangeButtonsGridPanel;

	void Awake(){
		Selectable[] selectables = new Selectable[9];

		int requiredVillagerCountDifference = 10;


		for (int i = 0; i < 9; i++) {
			// Level index i needs i*10 saved villagers, and the first is always open; with 25
			// saved, indices 0, 1 and 2 unlock and index 3 needs 30.
			bool isUnlocked = i == 0 || SaveData.GetInt ("TotalVillagerCount", 0) >= i * requiredVillagerCountDifference;

			GameObject buttonToUse = isUnlocked ? challengeLevelButtons : challengeLevelLockedButton;

			GameObject button = Instantiate (buttonToUse, challangeButtonsGridPanel.transform, false);

			ChallangeLevelButtonsController levelButtonsController = button.GetComponentInChildren<ChallangeLevelButtonsController> ();

			levelButtonsController.levelID = i + 1;
			levelButtonsController.isUnlocked = isUnlocked;

			selectables[i] = button.GetComponent<Selectable>();
		}

		selectables [0].gameObject.AddComponent<ChallangeLevelSelectionFirstButtonFocus> ();

		for (int i = 0; i < selectables.Length; i++) {
			Navigation navigation = selectables [i].navigation;

			// Cells 2, 5 and 8 form the right column and 0, 3 and 6 the left; rows are three
			// apart, so up and down step by 3.
			if (i != 2 && i != 5 && i != 8) {
				navigation.selectOnRight = selectables [i + 1];
			}

			if (i != 0 && i != 3 && i != 6) {
				navigation.selectOnLeft = selectables [i - 1];
			}

			if (i < 6) {
				navigation.selectOnDown = selectables [i + 3];
			}

			if (i > 2) {
				navigation.selectOnUp = selectables [i - 3];
			}

			selectables [i].navigation = navigation;
		}
	}
}
