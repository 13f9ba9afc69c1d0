// Stands in for UFPS's vp_FPCamera (as this project modified it): the player's camera. Its field of view is
// RenderingFieldOfView, or the game's binocular zoom while the binocular is up (UserPrefs.isBinocolarZoomEnabled,
// UserPrefs.BinocolarZoomValue: RadarController and BinocoluarZoomController set them; that check is in vp_GameCalls.cs).
using UnityEngine;

public partial class vp_FPCamera : MonoBehaviour
{
	public float RenderingFieldOfView = 60f;

	// The game's binocular zoom (vp_GameCalls.cs): sets fieldOfView while the binocular is up.
	partial void BinocularFieldOfView(ref float fieldOfView);

	void LateUpdate()
	{
		float fieldOfView = RenderingFieldOfView;
		BinocularFieldOfView(ref fieldOfView);
		GetComponent<Camera>().fieldOfView = fieldOfView;
	}
}
