// Stands in for the Unity engine's player loop, the host's side of the stand-in: it wakes a built scene,
// runs frames (Start, Update, coroutines, delayed destroys), sends messages by name and swaps scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Transform> roots = new List<Transform>();
		static readonly List<Coroutine> _routines = new List<Coroutine>();
		static readonly List<(Object obj, double at)> _destroys = new List<(Object, double)>();
		static readonly Dictionary<(Type, string), MethodInfo> _messages = new Dictionary<(Type, string), MethodInfo>();
		static HashSet<string> _pressed = new HashSet<string>();
		static string _pendingScene;
		static bool _inFrame;
		static double _time;
		static double _realtime;
		static int _frameCount;

		internal static HashSet<string> buttonsDown = new HashSet<string>();

		/// <summary>
		/// Builds the named scene's objects; SceneManager's loads go through it.
		/// </summary>
		public static Action<string> sceneBuilder;

		public static string joystickName;

		public static bool hasQuit;

		public static bool running { get; private set; }

		public static IReadOnlyList<GameObject> Objects
		{
			get { return objects; }
		}

		internal static void Register(GameObject gameObject)
		{
			objects.Add(gameObject);
			roots.Add(gameObject.transform);
		}

		/// <summary>
		/// Ends the running scene, builds the named one and wakes it (Awake and OnEnable).
		/// </summary>
		public static void LoadScene(string name)
		{
			// Outside a frame the new scene is built at once; during a frame it waits until the
			// frame ends, whereas Unity completes a load in the next frame.
			_pendingScene = name;
			if(!_inFrame)
			{
				LoadPendingScene();
			}
		}

		static void LoadPendingScene()
		{
			string name = _pendingScene;
			_pendingScene = null;
			// Unloading sends OnDisable but never OnDestroy, unlike Unity, which calls OnDestroy
			// on the objects of the unloaded scene.
			foreach(Component component in objects.SelectMany(o => o.components).ToList())
			{
				Disable(component);
				component.destroyed = true;
				component.gameObject.destroyed = true;
			}
			objects.Clear();
			roots.Clear();
			_routines.Clear();
			_destroys.Clear();
			running = false;
			SceneManagement.SceneManager.activeSceneName = name;
			if(sceneBuilder != null) sceneBuilder(name);
			running = true;
			foreach(Component component in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).ToList())
			{
				Wake(component);
			}
		}

		public static void PressButton(string name)
		{
			_pressed.Add(name);
		}

		/// <summary>
		/// Runs one frame of the given length in seconds.
		/// </summary>
		public static void Frame(float seconds)
		{
			_inFrame = true;
			try
			{
				RunFrame(seconds);
			}
			finally
			{
				buttonsDown = new HashSet<string>();
				_inFrame = false;
			}
			if(_pendingScene != null)
			{
				LoadPendingScene();
			}
		}

		static void RunFrame(float seconds)
		{
			_frameCount++;
			Time.unscaledDeltaTime = seconds;
			Time.deltaTime = seconds * Time.timeScale;
			_time += Time.deltaTime;
			_realtime += seconds;
			buttonsDown = _pressed;
			_pressed = new HashSet<string>();

			// A frame sends only Start and Update; Unity also sends LateUpdate, FixedUpdate and
			// physics messages such as OnTriggerEnter2D, which are never called here.
			List<MonoBehaviour> behaviours = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => b.awoken).ToList();
			foreach(MonoBehaviour behaviour in behaviours)
			{
				if(!behaviour.started && behaviour.enabled && !behaviour.destroyed)
				{
					behaviour.started = true;
					Send(behaviour, "Start");
				}
			}
			foreach(MonoBehaviour behaviour in behaviours)
			{
				if(behaviour.started && behaviour.enabled && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy)
				{
					Send(behaviour, "Update");
				}
			}
			foreach(Coroutine routine in _routines.ToList())
			{
				if(routine.owner.destroyed || !routine.owner.gameObject.activeInHierarchy)
				{
					routine.done = true;
				}
				if(!routine.done && routine.frame < _frameCount && (routine.isWaiting == null || !routine.isWaiting()))
				{
					Step(routine);
				}
			}
			_routines.RemoveAll(r => r.done);
			foreach(var destroy in _destroys.Where(d => d.at <= _time + 1e-5).ToList())
			{
				_destroys.Remove(destroy);
				DestroyNow(destroy.obj);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
			_routines.Add(coroutine);
			Step(coroutine);
			return coroutine;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach(Coroutine routine in _routines.Where(r => r.owner == owner))
			{
				routine.done = true;
			}
		}

		static void Step(Coroutine coroutine)
		{
			if(!coroutine.routine.MoveNext() || coroutine.done)
			{
				coroutine.done = true;
				return;
			}
			coroutine.frame = _frameCount;
			coroutine.isWaiting = null;
			// Only these two wait types hold a coroutine; any other yielded value, a nested
			// coroutine included, resumes it next frame, whereas Unity waits for a yielded
			// coroutine to finish.
			if(coroutine.routine.Current is WaitForSeconds wait)
			{
				double until = _time + wait.seconds;
				coroutine.isWaiting = () => _time + 1e-5 < until;
			}
			else if(coroutine.routine.Current is WaitForSecondsRealtime waitRealtime)
			{
				double until = _realtime + waitRealtime.seconds;
				coroutine.isWaiting = () => _realtime + 1e-5 < until;
			}
		}

		internal static void Wake(Component component)
		{
			if(component.awoken || component.destroyed)
			{
				return;
			}
			component.awoken = true;
			Send(component, "Awake");
			if(!(component is Behaviour behaviour) || behaviour.enabled)
			{
				Send(component, "OnEnable");
			}
		}

		static void WakeAll(GameObject gameObject)
		{
			foreach(Component component in gameObject.GetComponentsInChildren<Component>())
			{
				if(component.gameObject.activeInHierarchy)
				{
					if(component.awoken) Send(component, "OnEnable");
					else Wake(component);
				}
			}
		}

		static void Disable(GameObject gameObject)
		{
			foreach(Component component in gameObject.GetComponentsInChildren<Component>())
			{
				Disable(component);
			}
		}

		static void Disable(Component component)
		{
			if(component.awoken && component.gameObject.activeInHierarchy && (!(component is Behaviour behaviour) || behaviour.enabled))
			{
				Send(component, "OnDisable");
			}
			if(component is MonoBehaviour monoBehaviour) StopCoroutines(monoBehaviour);
		}

		internal static void SetActive(GameObject gameObject, bool active)
		{
			if(!running)
			{
				return;
			}
			if(active) WakeAll(gameObject);
			else Disable(gameObject);
		}

		internal static void Destroy(Object obj, float delay)
		{
			// A zero delay destroys at once, so the object compares equal to null right after the
			// call; Unity destroys it at the end of the current frame.
			if(delay > 0f) _destroys.Add((obj, _time + delay));
			else DestroyNow(obj);
		}

		static void DestroyNow(Object obj)
		{
			if(obj == null)
			{
				return;
			}
			if(obj is GameObject gameObject)
			{
				if(gameObject.activeInHierarchy) Disable(gameObject);
				foreach(Component component in gameObject.GetComponentsInChildren<Component>())
				{
					component.destroyed = true;
					component.gameObject.destroyed = true;
					objects.Remove(component.gameObject);
				}
				gameObject.transform.SetParent(null);
				roots.Remove(gameObject.transform);
			}
			else if(obj is Component component)
			{
				Disable(component);
				component.destroyed = true;
				component.gameObject.components.Remove(component);
			}
		}

		/// <summary>
		/// Copies the object, its children and its components with their serialized (public) fields;
		/// references inside the copied hierarchy point at the copies.
		/// </summary>
		internal static GameObject Clone(GameObject original, Transform parent)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = Copy(original, map);
			copy.name = original.name + "(Clone)";
			copy.transform.SetParent(parent);
			foreach(var pair in map.Where(p => p.Key is Component))
			{
				for(Type type = pair.Key.GetType(); type != typeof(Transform) && type != typeof(Component); type = type.BaseType)
				{
					foreach(FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if(field.IsPublic || type.Assembly == typeof(Host).Assembly)
						{
							CopyField(field, pair.Key, pair.Value, map);
						}
					}
				}
			}
			if(running && copy.activeInHierarchy)
			{
				WakeAll(copy);
			}
			return copy;
		}

		static GameObject Copy(GameObject original, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(original.name);
			copy.tag = original.tag;
			copy.SetActive(original.activeSelf);
			map[original] = copy;
			map[original.transform] = copy.transform;
			foreach(Component component in original.components.Where(c => !(c is Transform)))
			{
				Component componentCopy = (Component)Activator.CreateInstance(component.GetType());
				copy.Attach(componentCopy);
				map[component] = componentCopy;
			}
			foreach(Transform child in original.transform.children)
			{
				Copy(child.gameObject, map).transform.SetParent(copy.transform);
			}
			return copy;
		}

		/// <summary>
		/// A field holding a List or another reference type that is not a Unity object, array or
		/// string is not copied and keeps the copy's initial value; Unity copies serialized lists.
		/// </summary>
		static void CopyField(FieldInfo field, object from, object to, Dictionary<Object, Object> map)
		{
			object value = field.GetValue(from);
			if(value is Object reference)
			{
				field.SetValue(to, map.TryGetValue(reference, out Object mapped) ? mapped : reference);
			}
			else if(value is Array array)
			{
				Array arrayCopy = (Array)array.Clone();
				for(int i = 0; i < array.Length; i++)
				{
					if(array.GetValue(i) is Object element && map.TryGetValue(element, out Object mapped)) arrayCopy.SetValue(mapped, i);
				}
				field.SetValue(to, arrayCopy);
			}
			else if(value == null || value is string || field.FieldType.IsValueType)
			{
				field.SetValue(to, value);
			}
		}

		/// <summary>
		/// Calls a message method by name, public or private, as Unity does.
		/// </summary>
		public static void Send(Component component, string message, params object[] args)
		{
			Type componentType = component.GetType();
			if(!_messages.TryGetValue((componentType, message), out MethodInfo method))
			{
				for(Type type = componentType; type != null && method == null; type = type.BaseType)
				{
					method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
				}
				_messages[(componentType, message)] = method;
			}
			if(method != null) method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}
