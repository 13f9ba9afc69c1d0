/*
 * Holds a door id and a DoorController reference as public fields, with no behaviour of its own.
 */
using UnityEngine;

public class Door : MonoBehaviour {


	public int doorId;
	public DoorController doorController;
}
