/*
 * ThrowGernade spawns the small grenade prefab at this object's position and pushes its Rigidbody
 * with a force of speed along this object's forward axis.
 */
using UnityEngine;

public class GernadeThrow : MonoBehaviour
{
	public float speed;

	public GameObject smallGernadePrefab;

	public GameObject LargeGernadePrefab;

	private void Start()
	{
	}

	private void FixedUpdate()
	{
	}

	public void ThrowGernade()
	{
		Transform transform = Object.Instantiate(smallGernadePrefab.transform, base.transform.position, Quaternion.identity) as Transform;
		transform.gameObject.GetComponent<Rigidbody>().AddForce(base.transform.forward * speed);
	}
}
