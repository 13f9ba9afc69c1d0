// Stands in for the GlowEffect camera image effect (Unity's Pro standard assets): a component on the camera whose
// enabled state is held; nothing is rendered.
using UnityEngine;

public class GlowEffect : MonoBehaviour
{
}
