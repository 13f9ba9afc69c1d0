// Stands in for NGUI's UIPanel: holds the alpha that applies to the widgets below it (see UIWidget.finalAlpha).
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	[SerializeField] float mAlpha = 1f;
	public int depth;

	/// <summary>Alpha of the panel, 0 to 1.</summary>
	public float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
}
