// Stands in for Unity's API: values (Vector2, Color, Mathf) and host services (Time, Screen, Input,
// PlayerPrefs, Resources, audio, Application).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public static Vector2 zero
		{
			get { return new Vector2(0f, 0f); }
		}

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator -(Vector2 a, Vector2 b)
		{
			return new Vector2(a.x - b.x, a.y - b.y);
		}

		public override string ToString()
		{
			return "(" + x.ToString("0.##") + ", " + y.ToString("0.##") + ")";
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Mathf
	{
		public static float Floor(float f)
		{
			return MathF.Floor(f);
		}

		public static float Min(float a, float b)
		{
			return MathF.Min(a, b);
		}

		public static float Sqrt(float f)
		{
			return MathF.Sqrt(f);
		}

		public static float Pow(float f, float p)
		{
			return MathF.Pow(f, p);
		}

		public static float Clamp01(float value)
		{
			return Math.Clamp(value, 0f, 1f);
		}

		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * Clamp01(t);
		}

		public static float InverseLerp(float a, float b, float value)
		{
			return a != b ? Clamp01((value - a) / (b - a)) : 0f;
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;

		public static float deltaTime { get; internal set; }

		public static float unscaledDeltaTime { get; internal set; }
	}

	/// <summary>
	/// The host sets the size of its screen.
	/// </summary>
	public static class Screen
	{
		public static int width = 1920;

		public static int height = 1080;
	}

	public static class Input
	{
		public static bool GetButtonDown(string buttonName)
		{
			return Host.buttonsDown.Contains(buttonName);
		}

		public static string[] GetJoystickNames()
		{
			return Host.joystickName == null ? new string[0] : new[] { Host.joystickName };
		}
	}

	/// <summary>
	/// Values kept in memory; Save writes them to PlayerPrefs.txt in the working folder, which the first
	/// use reads back.
	/// </summary>
	public static class PlayerPrefs
	{
		const string path = "PlayerPrefs.txt";

		static Dictionary<string, int> _values;

		static Dictionary<string, int> values
		{
			get
			{
				if(_values == null)
				{
					_values = File.Exists(path)
						? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
						: new Dictionary<string, int>();
				}
				return _values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return values.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void DeleteAll()
		{
			values.Clear();
		}

		public static void Save()
		{
			File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public class AudioClip : Object
	{
	}

	public static class Resources
	{
		/// <summary>
		/// An AudioClip named after Resources/path.wav beside the program, else null.
		/// </summary>
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".wav");
			return File.Exists(file) ? new AudioClip { name = Path.GetFileNameWithoutExtension(file) } : null;
		}
	}

	/// <summary>
	/// There is no sound device: a clip played is written to the console.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public bool mute;

		public void PlayOneShot(AudioClip clip)
		{
			if(!mute)
			{
				Console.WriteLine("AudioSource plays " + clip.name);
			}
		}
	}

	public static class Application
	{
		public static void Quit()
		{
			Host.hasQuit = true;
		}
	}

	/// <summary>
	/// Named by an alias in the project; nothing calls it.
	/// </summary>
	public static class Random
	{
	}

	public class Collider2D : Behaviour
	{
	}

	public class CanvasGroup : Behaviour
	{
		public float alpha = 1f;
		public bool blocksRaycasts = true;
	}

	public class SpriteRenderer : Behaviour
	{
		public Color color = new Color(1f, 1f, 1f, 1f);
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		internal static string activeSceneName;

		/// <summary>
		/// Ends the running scene and hands the name to the host, which builds it (at the end of a frame).
		/// </summary>
		public static void LoadScene(string sceneName)
		{
			Host.LoadScene(sceneName);
		}

		public static Scene GetActiveScene()
		{
			return new Scene { name = activeSceneName };
		}
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		event UnityAction _listeners;

		public void AddListener(UnityAction call)
		{
			_listeners += call;
		}

		public void RemoveListener(UnityAction call)
		{
			_listeners -= call;
		}

		public void Invoke()
		{
			if(_listeners != null) _listeners();
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour
	{
		public static EventSystem current { get; private set; }

		public GameObject currentSelectedGameObject { get; private set; }

		void OnEnable()
		{
			current = this;
		}

		public void SetSelectedGameObject(GameObject selected)
		{
			currentSelectedGameObject = selected;
		}
	}
}

namespace UnityEngine.UI
{
	public struct Navigation
	{
		public Selectable selectOnUp;
		public Selectable selectOnDown;
		public Selectable selectOnLeft;
		public Selectable selectOnRight;
	}

	public class Selectable : MonoBehaviour
	{
		public Navigation navigation;
	}

	public class Button : Selectable
	{
		public Events.UnityEvent onClick = new Events.UnityEvent();
	}

	public class Toggle : Selectable
	{
		public bool isOn = true;
	}

	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Image : MonoBehaviour
	{
	}

	public class CanvasScaler : MonoBehaviour
	{
		public float matchWidthOrHeight;
	}
}

namespace UnityEngine.Purchasing
{
	/// <summary>
	/// Stands in for the app store's billing. No store can be reached, so it answers unpaid; only a
	/// test's own call to MarkPaid makes it answer paid.
	/// </summary>
	public static class Store
	{
		static readonly HashSet<string> _paid = new HashSet<string>();

		public static void MarkPaid(string productId)
		{
			_paid.Add(productId);
		}

		public static bool Purchase(string productId)
		{
			return _paid.Contains(productId);
		}
	}
}
