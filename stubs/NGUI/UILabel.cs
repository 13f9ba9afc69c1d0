// Stands in for NGUI's UILabel: a widget that holds the text it shows (NGUI's [b]..[/b] style codes are kept as written).
using UnityEngine;

public class UILabel : UIWidget
{
	[SerializeField] string mText = "";

	/// <summary>The text the label shows.</summary>
	public string text { get { return mText; } set { mText = value ?? ""; } }
}
