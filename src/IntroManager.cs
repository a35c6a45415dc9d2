using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Ends the story intro by loading the first level.
/// </summary>
public class IntroManager : UnitySingleton<IntroManager>
{
	public static event System.Action OnCallFirstLevel;

	public string firstLevelName = "Level1";

	public void LoadFirstLevel()
	{
		if(OnCallFirstLevel != null) OnCallFirstLevel();
		StartCoroutine(LoadFirstLevelAfterFade());
	}

	IEnumerator LoadFirstLevelAfterFade()
	{
		yield return new WaitForSecondsRealtime(0.25f);
		SceneManager.LoadScene(firstLevelName);
	}
}
