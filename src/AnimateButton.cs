/*
 * Loops this object's scale up toward 1.1 on x and y each second, even while time is paused.
 */
using UnityEngine;

public class AnimateButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
        iTween.ScaleTo(
        gameObject,
        iTween.Hash("x", 1.1f, "y", 1.1f, "time", 1, "looptype", iTween.LoopType.loop,
        "ignoretimescale", true));
	}

}
