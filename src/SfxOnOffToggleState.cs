/*
 * Sets the toggle from the saved sound effects mute flag, on when nothing is saved.
 */
using UnityEngine;
using UnityEngine.UI;

public class SfxOnOffToggleState : MonoBehaviour {

	void Start(){
		bool muteSfx = SaveData.GetBool ("MuteSfx", true);
		GetComponent<Toggle> ().isOn = muteSfx;
	}
}
