/*
 * Opens doors when the trigger logic reports success; failure and trigger start do nothing. With
 * isRotatingDoor set, each assigned door rotates to its angle over timeToOpen seconds and has its
 * mesh and box colliders disabled, and the door sound, if enabled, is stopped after the same time.
 */
using UnityEngine;

public class OpenDoorController : TriggerSuccessFailureController {
	public GameObject door1;
	public GameObject door2;
	public bool isRotatingDoor;
	public Vector3 door1Angle;
	public Vector3 door2Angle;
	public float timeToOpen = 2f;

	void Start () {
	}

	 public override void Failure()
	{ }

	public override void Success(){
		if(isRotatingDoor){
			if(door1){
				// door1 turns in local space, while door2 below omits islocal and so turns in
				// world space.
				iTween.RotateTo( door1, iTween.Hash( "x", door1Angle.x, "y", door1Angle.y, "z", door1Angle.z, "time", timeToOpen, "islocal", true ) );
				MeshCollider meshCollider = door1.GetComponent<MeshCollider>();
				if(meshCollider){
					meshCollider.enabled = false;
				}
				BoxCollider boxCollider = door1.GetComponent<BoxCollider>();
				if(boxCollider){
					boxCollider.enabled = false;
				}
			}

			if(door2){
				iTween.RotateTo( door2, iTween.Hash( "x", door2Angle.x, "y", door2Angle.y, "z", door2Angle.z, "time", timeToOpen ) );
				MeshCollider meshCollider = door2.GetComponent<MeshCollider>();
				if(meshCollider){
					meshCollider.enabled = false;
				}
				BoxCollider boxCollider = door2.GetComponent<BoxCollider>();
				if(boxCollider){
					boxCollider.enabled = false;
				}
			}
			if(UserPrefs.isSoundEnabled && GetComponent<AudioSource>() != null)
			{
				GetComponent<AudioSource>().Play();
				Invoke("stopSound", timeToOpen);
			}
		}
	}

	void stopSound(){
		if(UserPrefs.isSoundEnabled && GetComponent<AudioSource>() != null)
		{
			// The isPlaying check leaves a clip that has already ended untouched; if sound was
			// switched off in the meantime, nothing is stopped.
			if(GetComponent<AudioSource>().isPlaying){
				GetComponent<AudioSource>().Stop();
			}
		}
	}

	 public override void TriggerStart() { }
}
