// Stand-in for 2D Toolkit's sprite component, which no registry serves: it holds its collection's
// sprite names in id order, and spriteId is the sprite shown.
using UnityEngine;

public class tk2dSprite : MonoBehaviour {
	public string[] spriteNames;
	public int spriteId;

	public int GetSpriteIdByName(string name) { return System.Array.IndexOf(spriteNames, name); }
}
