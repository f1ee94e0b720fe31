// Stand-in for 2D Toolkit (tk2dSprite, tk2dSpriteAnimator, tk2dSpriteCollectionData): sprites are
// named definitions in one collection (id = index); a name with no art gets a blank placeholder.
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteDefinition
{
	public string name;
	public Vector3 size;
}

public class tk2dSpriteCollectionData
{
	/// <summary>The game's one collection, shared by every sprite, so an id means the same art everywhere.</summary>
	public static readonly tk2dSpriteCollectionData Default = new tk2dSpriteCollectionData ();
	public readonly List<tk2dSpriteDefinition> spriteDefinitions = new List<tk2dSpriteDefinition> ();
	public static Vector3 PlaceholderSize = new Vector3 (100, 100, 0);

	public int GetSpriteIdByName (string name)
	{
		int id = spriteDefinitions.FindIndex (d => d.name == name);
		if (id >= 0) return id;
		spriteDefinitions.Add (new tk2dSpriteDefinition { name = name, size = PlaceholderSize });
		return spriteDefinitions.Count - 1;
	}
}

public class tk2dBaseSprite : MonoBehaviour
{
	public tk2dSpriteCollectionData Collection = tk2dSpriteCollectionData.Default;
	public int spriteId;
	public Vector3 scale = Vector3.one;
	public Color color = Color.white;

	public void SetSprite (string name) { spriteId = Collection.GetSpriteIdByName (name); }
	public void SetSprite (int id) { spriteId = id; }
	public tk2dSpriteDefinition GetCurrentSpriteDef () { return Collection.spriteDefinitions [spriteId]; }

	/// <summary>Local bounds: the definition's size times the sprite's scale.</summary>
	public Bounds GetUntrimmedBounds ()
	{
		Vector3 s = GetCurrentSpriteDef ().size;
		return new Bounds (Vector3.zero, new Vector3 (s.x * Mathf.Abs (scale.x), s.y * Mathf.Abs (scale.y), 0));
	}
}

public class tk2dSprite : tk2dBaseSprite { }

public class tk2dSpriteAnimator : MonoBehaviour
{
	public string CurrentClip;

	public void Play (string clip)
	{
		CurrentClip = clip;
		Host.Print ("[animation] " + name + " plays " + clip);
	}
}
