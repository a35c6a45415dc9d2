using UnityEngine;

/// <summary>
/// Base of the managers: Instance is the one in the scene, else a new object holding one.
/// </summary>
public class UnitySingleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T _instance;

	public static T Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType<T>();
				if(_instance == null)
				{
					_instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
			}
			return _instance;
		}
	}
}
