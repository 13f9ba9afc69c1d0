/*
 * Pulses this object's UILabel alpha between 0.2 and a peak while fadeInout stays set. When
 * fadeInout is cleared or MissionManager.LastBullet is set, alpha is held at 1. Start calls
 * Activate(), which fetches the label before Update first uses it.
 */
using System.Collections;
using UnityEngine;

public class FadeInFadeOutLabel : MonoBehaviour {

    UILabel UI_sprite;

    public bool isContineous;
    public bool fadeInout = true;
    public bool fadeIn;
    float factor;
    float speed = 1f;
    bool isFirstTime = true;
    float maxValue = 0.9f;

    bool waitCheck;

    void Start()
    {
        // Activate() leaves fadeInout true and fadeIn false, so the first Update drops factor
        // below 0.2, snaps it to 0.2 and starts rising. From then on, the default peak of 0.9
        // gives a 0.7-second rise and a 0.7-second fall.
        Activate();
    }

    void Update()
    {

        if (!MissionManager.LastBullet)
        {
            if (fadeInout)
            {
                if (fadeIn)
                {
                    factor += Time.deltaTime * speed;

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
                    factor -= Time.deltaTime * speed;
                    UI_sprite.color = new Color(UI_sprite.color.r, UI_sprite.color.g, UI_sprite.color.b, factor);

                    //check if faded in complete        
                    if (factor <= 0.2f)
                    {
                        UI_sprite.color = new Color(UI_sprite.color.r, UI_sprite.color.g, UI_sprite.color.b, 0.2f);
                        // Unlike the peak, the floor also resets factor, so each rise starts
                        // exactly at 0.2.
                        factor = 0.2f;
                        fadeIn = true;
                    }
                }
            }
            else
            {
                UI_sprite.color = new Color(UI_sprite.color.r, UI_sprite.color.g, UI_sprite.color.b, 1);
            }
        }
        else
        {
            UI_sprite.color = new Color(UI_sprite.color.r, UI_sprite.color.g, UI_sprite.color.b, 1);
        }
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(0.5f);
    }

    /// <summary>
    /// Restarts from alpha 0 up to Max; later falls stop at 0.2, so the label does not return to 0
    /// within the pulse.
    /// </summary>
    public void Activate(float Max)
    {
        UI_sprite = GetComponent<UILabel>();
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
    /// Fetches the label and shows it fully opaque without touching the pulse flags.
    /// </summary>
    public void Activate()
    {
        this.gameObject.SetActive(true);
        UI_sprite = GetComponent<UILabel>();
        UI_sprite.color = new Color(UI_sprite.color.r, UI_sprite.color.g, UI_sprite.color.b, 1);
    }
}
