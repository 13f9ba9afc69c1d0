/*
 * Flips this object's UISprite visibility every half second while the component is enabled, and
 * cancels the repeat when it is disabled.
 */
using UnityEngine;

public class BlinkSprite : MonoBehaviour {

    UISprite sprite;

    float speed = 0.5f;
    // Use this for initialization
	void OnEnable () {
        sprite = this.gameObject.GetComponent<UISprite>();
        // The first flip comes after one speed interval, not immediately.
        InvokeRepeating("blink", speed, speed);
	}

    void OnDisable () {
        CancelInvoke("blink");
    }

    void blink()
    {
        sprite.enabled = !sprite.enabled;
    }    
}
