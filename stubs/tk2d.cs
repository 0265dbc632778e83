// Small working replacement for 2D Toolkit's sprite and text mesh, written from these scripts' calls.
using System;
using UnityEngine;

/// <summary>A sprite shows one name of its collection, which whoever builds the scene sets.</summary>
public class tk2dSprite : MonoBehaviour
{
	public string[] collection = new string[0];
	public int spriteId;
	public Color color = new Color(1f, 1f, 1f, 1f);
	Vector3 spriteScale = Vector3.one;

	public int GetSpriteIdByName(string name) => Array.IndexOf(collection, name);

	public string spriteName => spriteId >= 0 && spriteId < collection.Length ? collection[spriteId] : null;

	/// <summary>Resizing the sprite resizes the object's BoxCollider with it.</summary>
	public Vector3 scale
	{
		get => spriteScale;
		set
		{
			if (GetComponent(typeof(BoxCollider)) is BoxCollider box)
			{
				box.size = new Vector3(box.size.x / spriteScale.x * value.x, box.size.y / spriteScale.y * value.y, box.size.z / spriteScale.z * value.z);
			}
			spriteScale = value;
		}
	}
}

/// <summary>The text is shown once Commit is called.</summary>
public class tk2dTextMesh : MonoBehaviour
{
	public string text;
	public string committedText;
	public void Commit() => committedText = text;
}
