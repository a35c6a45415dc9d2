using UnityEngine;

/// <summary>
/// Puts a transform under the object with a given tag, where there is one.
/// </summary>
public static class ParentToSelectedObject
{
	public static void ParentToObjectWithTag(Transform transform, string tag)
	{
		GameObject parent = GameObject.FindWithTag(tag);
		if(parent != null)
		{
			transform.SetParent(parent.transform);
		}
	}
}
