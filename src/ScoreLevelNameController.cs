/*
 * Labels the score screen with the current level number, such as "Level 3".
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreLevelNameController : MonoBehaviour
{
	void Start()
	{
		GetComponent<Text>().text = "Level " + GameManager.Instance.levelID;
	}
}
