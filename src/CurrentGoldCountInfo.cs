/*
 * Shows the saved gold count as text. It reads the value at Awake and again after each card
 * acquisition, so it shows whatever was saved when that event fired.
 */
using UnityEngine;
using UnityEngine.UI;

public class CurrentGoldCountInfo : MonoBehaviour {

	Text _goldCount;

	void Awake(){
		_goldCount = GetComponent<Text> ();
		_goldCount.text = SaveData.GetInt ("SavedGoldCount", 0).ToString();
	}

	void OnEnable(){
		CardBigController.OnAcquiredCard += CardAcquired;
	}

	void OnDisable(){
		CardBigController.OnAcquiredCard -= CardAcquired;
	}

	void CardAcquired( int cardID ){
		_goldCount.text = SaveData.GetInt ("SavedGoldCount", 0).ToString();
	}
}
