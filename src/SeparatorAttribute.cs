using UnityEngine;

/// <summary>
/// Inspector header with a title above a group of fields.
/// </summary>
public class SeparatorAttribute : PropertyAttribute
{
	public readonly string title;

	public SeparatorAttribute(string title)
	{
		this.title = title;
	}
}
