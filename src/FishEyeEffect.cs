/*
 * Animates the main camera's Fisheye strengths. Start takes their starting values as limits and
 * zeroes them. FixedUpdate then steps both by 0.02 once more than 0.02 seconds have passed,
 * reversing at the limit and at 0.
 */
using UnityEngine;

public class FishEyeEffect : MonoBehaviour {

    Fisheye fisheye;
    float addingFactorX = -0.02f;
    float addingFactorY = -0.02f;

    float maxX;
    float maxY;

    float time;
	// Use this for initialization
	void Start () {
        fisheye = GameObject.FindWithTag("MainCamera").GetComponent<Fisheye>();
        maxX = fisheye.strengthX;
        maxY = fisheye.strengthY;

        fisheye.strengthX = 0;
        fisheye.strengthY = 0;
        time = Time.time;
	}

	void FixedUpdate () {
        if (Time.time > time + 0.02f)
        {
            fisheye.strengthX += addingFactorX;
            fisheye.strengthY += addingFactorY;

            // With a negative limit such as -0.1, strength runs 0, -0.02 and so on to about -0.1,
            // then back to 0; with a positive limit, it climbs to the limit and hovers there.
            if (fisheye.strengthX <= maxX)
            {
                addingFactorX = 0.02f;
            }
            else if (fisheye.strengthX >= 0)
            {
                addingFactorX = -0.02f;
            }

            if (fisheye.strengthY <= maxY)
            {
                addingFactorY = 0.02f;
            }
            else if (fisheye.strengthY >= 0)
            {
                addingFactorY = -0.02f;
            }

            time = Time.time;
        }
	}
}
