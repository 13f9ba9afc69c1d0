/*
 * Pulses a UISprite's alpha between 0 and maxValue while fadeInout is set; each fall to 0 turns
 * fadeIn back on. The Activate overloads start the pulse or show the sprite at full alpha. While
 * MissionManager.LastBullet is set, the pulse pauses and, if isShowAtLevelEnd, the sprite is held
 * at full alpha.
 */
using System.Collections;
using UnityEngine;

public class FadeInFadeOut_Sprite : MonoBehaviour {

    public bool isContineous;
    public UILabel label;
    public bool fadeInout;
    public bool fadeIn;
    float factor;
    public float wait = 0.4f;
    /// <summary>
    /// Public, but every Activate overload replaces it with the UISprite on this object.
    /// </summary>
    public UISprite UI_sprite;
	public float factorValue = 0.05f;
    public float maxValue;
    bool isFirstTime = true;
    bool waitCheck;
    public bool isShowAtLevelEnd = true;

    void Update()
    {
        if (!MissionManager.LastBullet)
        {
            if (fadeInout)
            {
                if (fadeIn)
                {
                    // Rate is factorValue * 30 per second; 0.05 gives 1.5 per second, so a
                    // maxValue of 0.6 takes 0.4 seconds each way.
                    factor += Time.deltaTime * factorValue * 30;

                    UI_sprite.color = new Color(UI_sprite.color.r, UI_sprite.color.g, UI_sprite.color.b, factor);

                    //check if faded in complete        
                    if (factor >= maxValue)
                    {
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
                        // Only the colour is clamped; factor stays slightly below 0, so each rise
                        // starts just under zero.
                        UI_sprite.color = new Color(UI_sprite.color.r, UI_sprite.color.g, UI_sprite.color.b, 0);

                        fadeIn = true;
                    }
                }
            }
        }
        else
        {
            if (isShowAtLevelEnd)
            {
                UI_sprite.color = new Color(UI_sprite.color.r, UI_sprite.color.g, UI_sprite.color.b, 1);
            }
        }
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(wait);
    }

    /// <summary>
    /// Resets alpha and factor to 0 and starts the pulse with the current factorValue.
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
    /// Shows the sprite fully opaque without touching the pulse flags, so a running pulse takes
    /// over again on the next Update.
    /// </summary>
    public void Activate()
    {
        this.gameObject.SetActive(true);
        UI_sprite = GetComponent<UISprite>();
        UI_sprite.color = new Color(UI_sprite.color.r, UI_sprite.color.g, UI_sprite.color.b, 1);
    }

    /// <summary>
    /// Same as Activate(float), but also sets the rate; a factorParam of 0.02 gives 0.6 alpha per
    /// second.
    /// </summary>
    public void Activate(float Max, float factorParam)
    {
        UI_sprite = GetComponent<UISprite>();

        this.maxValue = Max;
        this.factorValue = factorParam;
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
}
