/*
 * Fades this object's UISprite alpha each frame, driven by flags that the Activate overloads set.
 * Activate(float) fades from 0 up to a peak and back to 0, Activate(float, float) fades from 1
 * down to 0 at a chosen rate, and Activate() shows the sprite fully opaque. While
 * MissionManager.LastBullet is set, fading pauses and, if isShowAtLevelEnd, the sprite is held at
 * full alpha.
 */
using System.Collections;
using UnityEngine;

public class FadeInFadeOut : MonoBehaviour {

    public bool isContineous;
    public UILabel label;
    public bool fadeInout;
    public bool fadeIn;
    public bool fadeOut;
    float factor;
    public float speed = 0.4f;
    /// <summary>
    /// Assigned only by the Activate overloads, so one must run before Update touches the sprite.
    /// </summary>
    UISprite UI_sprite;
    bool isFirstTime = true;
	float factorValue = 0.05f;
    float maxValue;
    public bool isShowAtLevelEnd = true;

    bool waitCheck;

	void Update () {

        if (!MissionManager.LastBullet)
        {
            if (fadeInout)
            {
                if (fadeIn)
                {
                    // Alpha changes by factorValue * 30 per second; the default 0.05 gives 1.5 per
                    // second, so a peak of 0.9 is reached in 0.6 seconds.
                    factor += Time.deltaTime * factorValue * 30;

                    UI_sprite.color = new Color(UI_sprite.color.r, UI_sprite.color.g, UI_sprite.color.b, factor);

                    //check if faded in complete        
                    if (factor >= maxValue)
                    {
                        // Only the colour is clamped to maxValue; factor keeps its overshoot, and
                        // the fall starts from there.
                        UI_sprite.color = new Color(UI_sprite.color.r, UI_sprite.color.g, UI_sprite.color.b, maxValue);
                        fadeIn = false;
                    }
                }
                else
                {
                    if (!waitCheck)
                    {
                        Wait();
                    }
                    factor -= Time.deltaTime * factorValue * 30;
                    UI_sprite.color = new Color(UI_sprite.color.r, UI_sprite.color.g, UI_sprite.color.b, factor);

                    //check if faded in complete        
                    if (factor <= 0)
                    {
                        UI_sprite.color = new Color(UI_sprite.color.r, UI_sprite.color.g, UI_sprite.color.b, 0);
                        // Ends the cycle; the sprite stays transparent until another Activate
                        // call.
                        fadeInout = false;
                    }
                }
            }

            // Runs independently of fadeInout, so when both flags are set factor is moved by both
            // branches in the same frame.
            if (fadeOut)
            {
                if (!waitCheck)
                {
                    Wait();
                }
                factor -= Time.deltaTime * factorValue * 30;
                UI_sprite.color = new Color(UI_sprite.color.r, UI_sprite.color.g, UI_sprite.color.b, factor);

                //check if faded in complete        
                if (factor <= 0)
                {
                    UI_sprite.color = new Color(UI_sprite.color.r, UI_sprite.color.g, UI_sprite.color.b, 0);
                    fadeOut = false;
                }
            }
        }
        else
        {
            // Fade progress is frozen, not reset, so fading resumes from the same factor once
            // LastBullet clears.
            if (isShowAtLevelEnd)
            {
                UI_sprite.color = new Color(UI_sprite.color.r, UI_sprite.color.g, UI_sprite.color.b, 1);
            }
        }
	}

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(0.5f);
    }

    /// <summary>
    /// Restarts the up-and-down fade from alpha 0 toward Max and activates the object so Update
    /// runs.
    /// </summary>
    public void Activate(float Max)
    {
        UI_sprite = GetComponent<UISprite>();
        this.maxValue = Max;
        fadeInout = true;
        factor = 0;
        fadeIn = true;
        this.gameObject.SetActive(true);

        UI_sprite.color = new Color(UI_sprite.color.r, UI_sprite.color.g, UI_sprite.color.b, 0);

        if (isFirstTime)
        {
            isFirstTime = false;
            return;
        }
        else
        {
            StopCoroutine(Wait());
        }
    }

    /// <summary>
    /// Only sets full alpha; fade flags already set keep running on the next Update.
    /// </summary>
    public void Activate()
    {
        this.gameObject.SetActive(true);
        UI_sprite = GetComponent<UISprite>();
        UI_sprite.color = new Color(UI_sprite.color.r, UI_sprite.color.g, UI_sprite.color.b, 1);
    }

    /// <summary>
    /// Fades out only: factor starts at 1 and drops by factorParam * 30 per second, so 0.02 takes
    /// about 1.7 seconds to reach 0. fadeIn has no effect while fadeInout is false.
    /// </summary>
    public void Activate(float Max, float factorParam)
    {
        UI_sprite = GetComponent<UISprite>();
        this.maxValue = Max;
        this.factorValue = factorParam;
        fadeInout = false;
        factor = 1;
        fadeIn = true;
        this.fadeOut = true;
        this.gameObject.SetActive(true);

        UI_sprite.color = new Color(UI_sprite.color.r, UI_sprite.color.g, UI_sprite.color.b, 1);

        if (isFirstTime)
        {
            isFirstTime = false;
            return;
        }
        else
        {
            StopCoroutine(Wait());
        }
    }
}
