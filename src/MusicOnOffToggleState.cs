/*
 * Sets the toggle from the saved music mute flag, on when nothing is saved.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicOnOffToggleState : MonoBehaviour {

	void Start(){
		bool muteMusic = SaveData.GetBool ("MuteMusic", true);
		GetComponent<Toggle> ().isOn = muteMusic;
	}
}
