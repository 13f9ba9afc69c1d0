/*
 * Moves the tagged player toward a target at a fixed speed once StartMoving is called.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{

    public vp_FPController fpController;
    public Transform target;
    public float speed;

    public bool startFollowing = false;

    // Use this for initialization
    void Start()
    {
        fpController = GameObject.FindGameObjectWithTag("Player").GetComponent<vp_FPController>();
    }

    // Update is called once per frame
    void Update()
    {
        if (startFollowing && target)
        {
            float singleStep = speed * Time.deltaTime;
            // Each frame moves at most speed times the frame time and never past the target. At
            // speed 6 and 60 frames per second that is 0.1 per frame.
            fpController.SetPosition(Vector3.MoveTowards(fpController.transform.position, target.position , singleStep));
        }
    }



    public void StartMoving()
    {
        // StartMoving also activates the target object.
        startFollowing = true;
        target.gameObject.SetActive(true);
    }

}
