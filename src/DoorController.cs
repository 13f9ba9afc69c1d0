/*
 * Opens or closes one or two door leaves by id. Start registers the controller with
 * DoorManager.Instance, so DoorManager's Awake must already have set it. openDoor swings the
 * leaves apart, turns off their colliders and signals GameManager, and closeDoor swings them back.
 */
using UnityEngine;

public class DoorController : MonoBehaviour {
    

    public GameObject door;
    public GameObject door2;

    /// <summary>
    /// DoorManager keeps only the first controller registered per id, so a second controller
    /// sharing this id is never reached through it.
    /// </summary>
    public int doorID = 1;

    private bool opened;
    /// <summary>
    /// openDoor turns door to z -120 and door2 to z +120, so the two leaves swing in opposite
    /// directions.
    /// </summary>
    private float rotateTo = 120.0f;

	// Use this for initialization
	void Start () {
        DoorManager.Instance.RegistarDoorController(this);
	}

    public void openDoor()
    {
        if (door)
        {
            iTween.RotateTo(door, iTween.Hash(
                "z", -rotateTo, "time", 2, "ignoretimescale", true));

            // Colliders are switched off so the opening leaf stops blocking; each type is checked
            // separately because a leaf may carry either or both.
            MeshCollider collider = door.GetComponent<MeshCollider>();
            if (collider)
            {
                collider.enabled = false;
            }

            BoxCollider bcollider = door.GetComponent<BoxCollider>();
            if (bcollider)
            {
                bcollider.enabled = false;
            }
        }

        if (door2)
        {
            iTween.RotateTo(door2, iTween.Hash(
                "z", rotateTo, "time", 2, "ignoretimescale", true));

            MeshCollider collider = door2.GetComponent<MeshCollider>();
            if (collider)
            {
                collider.enabled = false;
            }

            BoxCollider bcollider = door2.GetComponent<BoxCollider>();
            if (bcollider)
            {
                bcollider.enabled = false;
            }
        }

        // The sound change is skipped when no GameManager instance exists.
        if (SingeltonBase<GameManager>.Instance)
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.DOOR_OPEN);
        }
    }

    void OnTriggerExit(Collider other)
    {
        
    }

    /// <summary>
    /// Swings the leaves back to z 0, where they stand closed. Requires door to be assigned and a
    /// GameManager instance; door2 is optional.
    /// </summary>
    public void closeDoor()
    {
        // Sends the same DOOR_OPEN sound state that openDoor sends.
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.DOOR_OPEN);
        // Only rotation is restored; colliders turned off by openDoor stay as they were.
        iTween.RotateTo(door, iTween.Hash(
                "z", 0f, "time", 1, "ignoretimescale", true));

        if (door2)
        {
            iTween.RotateTo(door2, iTween.Hash(
            "z", 0f, "time", 1, "ignoretimescale", true));
        }
    }

    void OnDrawGizmos()
    {
    }
}
