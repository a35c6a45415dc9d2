using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Scene changes, quit and reset from the main menu.
/// </summary>
public class MainMenuManager : MonoBehaviour
{
	public static event System.Action OnLoadLevel;

	/// <summary>
	/// Fades to black, then loads the scene.
	/// </summary>
	public void LoadLevel(string sceneName)
	{
		if(OnLoadLevel != null) OnLoadLevel();
		StartCoroutine(LoadSceneAfterFade(sceneName));
	}

	IEnumerator LoadSceneAfterFade(string sceneName)
	{
		yield return new WaitForSecondsRealtime(1f);
		SceneManager.LoadScene(sceneName);
	}

	public void QuitGame()
	{
		Application.Quit();
	}

	/// <summary>
	/// Clears the save and reloads the menu, so every label reads the save again.
	/// </summary>
	public void ResetGame()
	{
		SaveData.DeleteAll();
		LoadLevel("MainMenu");
	}
}
