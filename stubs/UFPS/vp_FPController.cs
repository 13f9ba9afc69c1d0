// Stands in for UFPS's vp_FPController: the first-person player's body. It needs a CharacterController (the player's
// collider, which the zombies' attack linecast meets) and can be put at a place with SetPosition.
using UnityEngine;

[RequireComponent(typeof(CharacterController))]
public class vp_FPController : MonoBehaviour
{
	/// <summary>The body's motion, in units per second (stopped by SetPosition and Stop).</summary>
	public Vector3 Velocity;

	/// <summary>Puts the player at a world position and stops its motion.</summary>
	public void SetPosition(Vector3 position)
	{
		transform.position = position;
		Velocity = Vector3.zero;
	}

	public void Stop() { Velocity = Vector3.zero; }
}
