using UnityEngine;

/// <summary>
/// Attaching this script to a camera will make the camera orthographic and set its rectangle such that it only displays the objects
/// within the specified screen rectangle. Can be used as a 2D game "Viewport" where the player's controls are not part of the viewport,
/// leaving the game to occupy, for example, just the top portion of the screen. Another use would be a racing game with multiple viewports,
/// one for the player, another for a rear view mirror inside the car, another for a map, and so on.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	/// <summary>
	/// Object whose transform will be used to define world coordinates.
	/// </summary>

	public Camera sourceCamera;

	/// <summary>
	/// Optional top-left object that will be used to set the viewport's coordinates.
	/// </summary>

	public Transform topLeft;

	/// <summary>
	/// Optional bottom-right object that will be used to set the viewport's coordinates.
	/// </summary>

	public Transform bottomRight;

	/// <summary>
	/// FullSize scipts will be for the orthographic size when the scren is (0, 0) - (1, 1), vertically.
	/// </summary>

	public float fullSize = 1f;

	Camera mCam;

	/// <summary>
	/// Grab the camera we'll be dealing with.
	/// </summary>

	void Start ()
	{
		mCam = GetComponent<Camera>();
		// Falls back to the main camera when none is assigned.
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	/// <summary>
	/// If the required objects are absent, don't do anything.
	/// Otherwise update the camera's rectangle and orthographic size.
	/// </summary>

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			if (topLeft.gameObject.activeInHierarchy)
			{
				// Determine the screen-space rectangle we need to be showing
				Vector3 a = sourceCamera.WorldToScreenPoint(topLeft.position);
				Vector3 b = sourceCamera.WorldToScreenPoint(bottomRight.position);

				// Normalized viewport rect. Screen y grows upward, so y comes from bottom-right
				// and height is a.y - b.y. E.g. on 1000x500 with a=(100,400), b=(600,100): rect
				// (0.1, 0.2, 0.5, 0.6).
				Rect r = new Rect(a.x / Screen.width, b.y / Screen.height, (b.x - a.x) / Screen.width, (a.y - b.y) / Screen.height);
				// Orthographic size scales with the height fraction, e.g. fullSize 1 and height
				// 0.6 gives 0.6.
				float osz = fullSize * r.height;

				// Writes only on change, so the camera is not reassigned every frame.
				if (r != mCam.rect) mCam.rect = r;
				if (mCam.orthographicSize != osz) mCam.orthographicSize = osz;
				// Re-enabled here because the branch below turns the camera off while topLeft is
				// inactive.
				mCam.enabled = true;
			}
			else mCam.enabled = false;
		}
	}
}
