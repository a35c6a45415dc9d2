/*
 * Runs a session without a player: the first argument names the scene to load, then each line read
 * from standard input is run as a command, and Report prints how the screen differs from the last
 * report. Run handles the built-in commands and hands any other word to Call, which reaches a
 * component through reflection and converts the arguments with Convert. Find and Snapshot number
 * same-named objects in the same order, so a printed name#2 can be typed back as a target.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part: loads a scene, then takes one line at a time from standard input and prints what
/// changed on screen after it.
/// </summary>
public static class Program
{
	/// <summary>
	/// wait converts seconds into frames of this length.
	/// </summary>
	const float frameLength = 1f / 60f;
	const string unknownScene = "scenes are MainMenu, Intro, Level1-3, BossLevel1-3, ChallengeLevel1-9 and TheEnd, not ";

	/// <summary>
	/// The state printed by the last report, keyed as object id plus property.
	/// </summary>
	static Dictionary<string, string> _shown = new Dictionary<string, string>();
	static GameObject _sceneRoot;

	public static void Main(string[] args)
	{
		// Set before the first scene load, so the builder is in place for that load.
		Host.sceneBuilder = Scenes.Build;
		string line = args.Length > 0 ? args[0] : "MainMenu";
		if(!Scenes.Exists(line))
		{
			Console.WriteLine(unknownScene + line);
			return;
		}
		SceneManager.LoadScene(line);
		Report();
		while(!Host.hasQuit && (line = Console.ReadLine()) != null)
		{
			try
			{
				Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
			}
			catch(Exception e)
			{
				// A failing line is printed and the session goes on; the report below still runs,
				// since the command may have changed the screen before it threw.
				Console.WriteLine("! " + line + ": " + e.Message);
			}
			Report();
		}
		if(Host.hasQuit) Console.WriteLine("Application quit");
	}

	static void Run(string[] words)
	{
		if(words.Length == 0 || words[0].StartsWith("#"))
		{
			return;
		}
		switch(words[0])
		{
			case "press":
				Host.PressButton(words[1]);
				// One frame lets the game react to the press before the report.
				Host.Frame(frameLength);
				break;
			case "joystick":
				Host.joystickName = words.Length > 1 ? words[1] : null;
				break;
			case "wait":
				// wait 0.5 gives 0.5 / (1/60) = 30 frames; wait 0.01 gives 0.6, rounded to 1.
				int frames = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / frameLength);
				for(int i = 0; i < frames && !Host.hasQuit; i++)
				{
					Host.Frame(frameLength);
				}
				break;
			case "screen":
				Screen.width = int.Parse(words[1]);
				Screen.height = int.Parse(words[2]);
				break;
			case "load":
				if(!Scenes.Exists(words[1])) throw new ArgumentException(unknownScene + words[1]);
				SceneManager.LoadScene(words[1]);
				break;
			default:
				Call(words[0], words.Skip(1).ToArray());
				break;
		}
	}

	/// <summary>
	/// Finds an object by its printed name (name, or name#2 for the second of that name).
	/// </summary>
	static GameObject Find(string id)
	{
		string[] parts = id.Split('#');
		// name#2 gives index 1, skipping the first match; a count beyond the matches gives null.
		int index = parts.Length > 1 ? int.Parse(parts[1]) - 1 : 0;
		return Host.Objects.Where(o => o.name == parts[0]).Skip(index).FirstOrDefault();
	}

	/// <summary>
	/// Calls a method of a component on the named object, or of the first component of the named type.
	/// </summary>
	static void Call(string command, string[] args)
	{
		int dot = command.LastIndexOf('.');
		if(dot < 0)
		{
			throw new ArgumentException("unknown command; see README");
		}
		string target = command.Substring(0, dot);
		string methodName = command.Substring(dot + 1);
		GameObject gameObject = Find(target);
		// An object with the target's name wins; only when none exists is the target taken as a
		// component type name, as in GuiManagerMainMenu.CallSelectedCard 3.
		IEnumerable<Component> components = gameObject != null ? gameObject.GetComponents<Component>() : Host.Objects.SelectMany(o => o.GetComponents<Component>()).Where(c => c.GetType().Name == target);
		foreach(Component component in components)
		{
			// Methods match by name and argument count only, public or not; the first match found
			// is invoked.
			MethodInfo method = component.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
			if(method != null)
			{
				ParameterInfo[] parameters = method.GetParameters();
				// DoNotWrapExceptions lets the method's own exception message reach Main's
				// printout.
				method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args.Select((a, i) => Convert(a, parameters[i].ParameterType)).ToArray(), null);
				return;
			}
		}
		throw new ArgumentException("no object or component " + target + " with a method " + methodName + " taking " + args.Length + " argument(s)");
	}

	static object Convert(string value, Type type)
	{
		if(type == typeof(string)) return value;
		if(type == typeof(int)) return int.Parse(value);
		if(type == typeof(float)) return float.Parse(value, CultureInfo.InvariantCulture);
		if(type == typeof(bool)) return bool.Parse(value);
		// Types other than these four are read as an object name, in Find's form.
		GameObject gameObject = Find(value);
		if(gameObject == null) throw new ArgumentException("no object " + value);
		if(type == typeof(GameObject)) return gameObject;
		return gameObject.GetComponents<Component>().FirstOrDefault(type.IsInstanceOfType) ?? throw new ArgumentException(value + " has no " + type.Name);
	}

	static string Number(float value)
	{
		// 1 gives 1, 0.5 gives 0.5, 0.333 gives 0.33.
		return value.ToString("0.##", CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// What the screen shows: canvas groups, texts, images, toggles, sprites, canvas scaler matches,
	/// positions, sibling order and the selected object.
	/// </summary>
	static Dictionary<string, string> Snapshot()
	{
		Dictionary<string, string> state = new Dictionary<string, string>();
		Dictionary<string, int> seen = new Dictionary<string, int>();
		foreach(GameObject gameObject in Host.Objects)
		{
			seen[gameObject.name] = seen.GetValueOrDefault(gameObject.name) + 1;
			string id = seen[gameObject.name] > 1 ? gameObject.name + "#" + seen[gameObject.name] : gameObject.name;
			foreach(Component component in gameObject.GetComponents<Component>())
			{
				switch(component)
				{
					case CanvasGroup group:
						state[id + " alpha"] = Number(group.alpha);
						state[id + " raycasts"] = group.blocksRaycasts ? "on" : "off";
						break;
					case Text text:
						state[id + " text"] = "\"" + text.text + "\"";
						break;
					case Image image:
						state[id + " image"] = image.enabled ? "on" : "off";
						break;
					case Toggle toggle:
						state[id + " toggle"] = toggle.isOn ? "on" : "off";
						break;
					case SpriteRenderer sprite:
						state[id + " sprite"] = (sprite.enabled ? "on" : "off") + ", alpha " + Number(sprite.color.a);
						break;
					case CanvasScaler scaler:
						state[id + " match"] = Number(scaler.matchWidthOrHeight);
						break;
					case RectTransform rectTransform:
						state[id + " position"] = rectTransform.anchoredPosition.ToString();
						state[id + " sibling"] = rectTransform.GetSiblingIndex().ToString();
						break;
				}
			}
		}
		GameObject selected = EventSystem.current != null ? EventSystem.current.currentSelectedGameObject : null;
		state["selected"] = selected != null ? selected.name : "none";
		return state;
	}

	/// <summary>
	/// Prints what changed since the last report; after a scene load, what the new scene shows.
	/// </summary>
	static void Report()
	{
		GameObject root = Host.Objects.FirstOrDefault();
		// A changed first object means a new scene; the old state is dropped so the new scene
		// prints in full and nothing prints as destroyed.
		if(root != _sceneRoot)
		{
			_sceneRoot = root;
			_shown = new Dictionary<string, string>();
			Console.WriteLine("scene " + SceneManager.GetActiveScene().name + " loaded");
		}
		Dictionary<string, string> state = Snapshot();
		foreach(var entry in state)
		{
			// A known key prints only when its value changed; a new key prints only if it is not a
			// sibling index and its value is not a default (0, off, (0, 0), empty text, none).
			if(_shown.TryGetValue(entry.Key, out string old))
			{
				if(old != entry.Value) Console.WriteLine("  " + entry.Key + ": " + old + " -> " + entry.Value);
			}
			else if(!entry.Key.EndsWith(" sibling") && !new[] { "0", "off", "(0, 0)", "\"\"", "none" }.Contains(entry.Value))
			{
				Console.WriteLine("  " + entry.Key + ": " + entry.Value);
			}
		}
		// Properties are cut back to their object id, so each vanished object prints once.
		foreach(string gone in _shown.Keys.Except(state.Keys).Select(k => k.Substring(0, k.LastIndexOf(' '))).Distinct())
		{
			Console.WriteLine("  " + gone + " destroyed");
		}
		_shown = state;
	}
}
