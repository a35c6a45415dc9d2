using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Static events, singletons, Time and PlayerPrefs are shared, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty save and loads its scene through the example's scene builder.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1f;
		Screen.width = 1920;
		Screen.height = 1080;
		Host.hasQuit = false;
		Host.joystickName = null;
		Host.sceneBuilder = Scenes.Build;
	}

	protected static void Load(string scene)
	{
		SceneManager.LoadScene(scene);
	}

	protected static void Wait(float seconds)
	{
		for(int i = 0; i < Math.Round(seconds * 60f); i++) Host.Frame(1f / 60f);
	}

	protected static GameObject Find(string name)
	{
		return Host.Objects.FirstOrDefault(o => o.name == name);
	}

	protected static float Alpha(string name)
	{
		return Find(name).GetComponent<CanvasGroup>().alpha;
	}

	protected static string TextOf(string name)
	{
		return Find(name).GetComponent<Text>().text;
	}

	protected static bool Shown(string imageName)
	{
		return Find(imageName).GetComponent<Image>().enabled;
	}
}
