// Stands in for NGUI's UISprite: a widget that holds the name of the atlas sprite it shows (there is no art: a sprite
// is its name).
using UnityEngine;

public class UISprite : UIWidget
{
	[SerializeField] string mSpriteName = "";

	/// <summary>Name of the sprite shown.</summary>
	public string spriteName { get { return mSpriteName; } set { mSpriteName = value ?? ""; } }
}
