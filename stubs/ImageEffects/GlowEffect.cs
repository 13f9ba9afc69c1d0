// Stands in for the GlowEffect camera image effect (Unity's Pro standard assets): a component on the camera whose
// enabled state and settings are held; nothing is rendered.
using UnityEngine;

public class GlowEffect : MonoBehaviour
{
	public float glowIntensity = 1.5f;
	public int blurIterations = 3;
	public float blurSpread = 0.7f;
	public Color glowTint = new Color(1f, 1f, 1f, 0f);
}
