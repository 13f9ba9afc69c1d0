// Stands in for the Fisheye camera image effect (Unity's Pro standard assets): a component on the camera holding its
// distortion strengths; nothing is rendered.
using UnityEngine;

public class Fisheye : MonoBehaviour
{
	public float strengthX = 0.05f;
	public float strengthY = 0.05f;
}
