// Stands in for Unity's API: Object, GameObject, Component, Transform, Behaviour and MonoBehaviour.
// The scene they live in is run by Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		static bool Alive(Object o)
		{
			return !(o is null) && !o.destroyed;
		}

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return Alive(o);
		}

		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public static void Destroy(Object obj, float t = 0f)
		{
			Host.Destroy(obj, t);
		}

		/// <summary>
		/// worldPositionStays is ignored, as transforms here have no position.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Transform parent, bool worldPositionStays)
		{
			return Host.Clone(original, parent);
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return Host.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		public string tag = "Untagged";

		public Transform transform { get; }

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			// Every GameObject gets a RectTransform, where Unity gives a plain Transform unless a
			// RectTransform is asked for.
			transform = new RectTransform();
			Attach(transform);
			Host.Register(this);
		}

		internal void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
		}

		public void SetActive(bool value)
		{
			// Disabled while still active, woken once active.
			bool wasActive = activeInHierarchy;
			if(wasActive && !value) Host.SetActive(this, false);
			activeSelf = value;
			if(!wasActive && activeInHierarchy) Host.SetActive(this, true);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		/// <summary>
		/// Adds what [RequireComponent] names first; in a running scene the new component wakes at once.
		/// </summary>
		public Component AddComponent(Type type)
		{
			foreach(RequireComponent require in type.GetCustomAttributes<RequireComponent>(true))
			{
				if(!components.Any(require.type.IsInstanceOfType))
				{
					AddComponent(require.type);
				}
			}
			Component component = (Component)Activator.CreateInstance(type);
			Attach(component);
			if(Host.running && activeInHierarchy)
			{
				Host.Wake(component);
			}
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			return GetComponentsInChildren<T>().FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>()
		{
			// Inactive children are included; Unity's GetComponentsInChildren skips them unless
			// includeInactive is true.
			return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
		}

		public static GameObject FindWithTag(string tag)
		{
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			return Host.Objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		internal bool awoken;
		internal bool started;

		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public string tag
		{
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public bool CompareTag(string tag)
		{
			return gameObject.tag == tag;
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>()
		{
			return gameObject.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return gameObject.GetComponentsInChildren<T>();
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();

		Transform _parent;

		public Transform parent
		{
			get { return _parent; }
			set { SetParent(value); }
		}

		List<Transform> siblings
		{
			get { return _parent != null ? _parent.children : Host.roots; }
		}

		public void SetParent(Transform parent, bool worldPositionStays = true)
		{
			siblings.Remove(this);
			_parent = parent;
			siblings.Add(this);
		}

		public int GetSiblingIndex()
		{
			return siblings.IndexOf(this);
		}

		public void SetSiblingIndex(int index)
		{
			List<Transform> list = siblings;
			list.Remove(this);
			list.Insert(Math.Clamp(index, 0, list.Count), this);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// enabled is a plain field: changing it sends no OnEnable or OnDisable, while Unity's
		/// enabled property does.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Host.StartCoroutine(this, routine);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return StartCoroutine((IEnumerator)method.Invoke(this, null));
		}

		public void StopAllCoroutines()
		{
			Host.StopCoroutines(this);
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal Func<bool> isWaiting;
		internal int frame;
		internal bool done;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForSecondsRealtime
	{
		internal readonly float seconds;

		public WaitForSecondsRealtime(float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type type;

		public RequireComponent(Type type)
		{
			this.type = type;
		}
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public abstract class PropertyAttribute : Attribute
	{
	}
}
