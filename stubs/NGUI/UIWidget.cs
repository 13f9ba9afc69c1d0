// Stands in for NGUI's UIWidget: the common part of the widgets the game uses (UILabel, UISprite), holding what a
// widget shows: colour, alpha, depth and size. Nothing is drawn; the host prints active, enabled widgets.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	[SerializeField] Color mColor = Color.white;
	[SerializeField] int mDepth;
	[SerializeField] int mWidth = 100;
	[SerializeField] int mHeight = 100;

	/// <summary>Tint of the widget; its a is the widget's alpha.</summary>
	public Color color { get { return mColor; } set { mColor = value; } }

	/// <summary>The widget's own alpha (color.a).</summary>
	public float alpha { get { return mColor.a; } set { mColor.a = Mathf.Clamp01(value); } }

	/// <summary>Draw order among widgets: higher is in front.</summary>
	public int depth { get { return mDepth; } set { mDepth = value; } }

	public int width { get { return mWidth; } set { mWidth = Mathf.Max(value, 2); } }
	public int height { get { return mHeight; } set { mHeight = Mathf.Max(value, 2); } }

	/// <summary>The widget's alpha times the alpha of the panels above it.</summary>
	public float finalAlpha
	{
		get
		{
			float a = alpha;
			for (Transform t = transform; t != null; t = t.parent)
			{
				UIPanel p = t.GetComponent<UIPanel>();
				if (p != null) a *= p.alpha;
			}
			return a;
		}
	}

	/// <summary>
	/// Snaps the widget to whole pixels: its local position is rounded. There is no art, so its size stays as set.
	/// </summary>
	public virtual void MakePixelPerfect()
	{
		Vector3 p = transform.localPosition;
		transform.localPosition = new Vector3(Mathf.Round(p.x), Mathf.Round(p.y), p.z);
	}
}
