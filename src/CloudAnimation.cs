/*
 * Moves this object left along a straight path of evenly spaced points for a fixed number of
 * frames. It then destroys the object if it is a dummy, or snaps it back to its start and repeats.
 */
using UnityEngine;

public class CloudAnimation : MonoBehaviour {

    public float startPointX;
    public int totalPoints;
    public float jump;
    public int frameRate;
    public bool isDummy;

    Vector3[] path;
    float percentsPerSecond = 0.2f;
    float currentPathPercent;
    float distance;
    int count;
    Vector3 initialPosition;

	// Use this for initialization
	void Start () {
        initialPosition = gameObject.transform.position;
        distance = jump;
        // Point i sits at x = startPointX - jump * (i + 1), for example 8, 6, 4, 2, 0 for
        // startPointX 10, jump 2 and five points.
        path = new Vector3[totalPoints];
        for (int i = 0; i < totalPoints; i++)
        {
            path[i] = new Vector3(startPointX - distance, gameObject.transform.position.y, 0);
            distance += jump;
        }
	}

	// Update is called once per frame
	void Update () {
        // The limit counts frames, not seconds, while path progress grows by 0.2 per second; 5
        // points at frameRate 60 finish both at 60 fps after five seconds.
        if (count < totalPoints * frameRate)
        {
            AnimateClouds();
        }
        else
        {
            if (isDummy)
                Destroy(gameObject);
            else
            {
                gameObject.transform.position = initialPosition;
                count = 0;
                currentPathPercent = 0;
            }
        }
        count++;
	}

    void AnimateClouds()
    {
        currentPathPercent += percentsPerSecond * Time.deltaTime;
        iTween.PutOnPath(gameObject, path, currentPathPercent);
    }
}
