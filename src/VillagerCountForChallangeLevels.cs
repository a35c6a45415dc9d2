/*
 * Shows the saved total villager count as text, read once at Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class VillagerCountForChallangeLevels : MonoBehaviour {

	void Awake(){
		// Current savedVillagersCount

		Text text = GetComponent<Text> ();
		text.text = SaveData.GetInt ("TotalVillagerCount", 0).ToString();
	}
}
