/*
 * Fades a group of objects together by writing one shared alpha to each object's UILabel or,
 * failing that, its UISprite. When fadeInout is set and MissionManager.LastBullet is not, alpha
 * rises to maxValue while fadeIn is set, then falls to 0, and both flags clear. Nothing here sets
 * the public flags, so each fade is started from outside.
 */
using System.Collections;
using UnityEngine;

public class FadeInFadeOutGameObject : MonoBehaviour {

    public bool isContineous;
    public bool fadeInout;
    public bool fadeIn = false;
    /// <summary>
    /// Shared alpha for all objects. It is never reset, so a repeat fade starts from the value left
    /// by the previous one, slightly below 0 after a full fade-out.
    /// </summary>
    float factor;
    public float wait = 0.4f;
    public float factorValue = 0.05f;
    public GameObject[] objects;
    public float maxValue;

    bool waitCheck;

    void Update()
    {
        if (!MissionManager.LastBullet && fadeInout)
        {
            if (fadeIn)
            {
                // Changes by factorValue * 30 per second; 0.05 gives 1.5 per second, so a maxValue
                // of 0.75 takes half a second.
                factor += Time.deltaTime * factorValue * 30;

                // An object with a UILabel has only its label changed, even if it also has a
                // UISprite; objects with neither are skipped.
                for (int i = 0; i < objects.Length; i++)
                {
                    if (objects[i].GetComponent<UILabel>())
                    {
                        UILabel label = objects[i].GetComponent<UILabel>();
                        label.color = new Color(label.color.r, label.color.g, label.color.b, factor);
                    }
                    else if (objects[i].GetComponent<UISprite>())
                    {
                        UISprite sprite = objects[i].GetComponent<UISprite>();
                        sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, factor);
                    }
                }

                //check if faded in complete        
                if (factor >= maxValue)
                {
                    // Snaps every object to exactly maxValue so the last step's overshoot is not
                    // shown.
                    for (int i = 0; i < objects.Length; i++)
                    {
                        if (objects[i].GetComponent<UILabel>())
                        {
                            UILabel label = objects[i].GetComponent<UILabel>();
                            label.color = new Color(label.color.r, label.color.g, label.color.b, maxValue);
                        }
                        else if (objects[i].GetComponent<UISprite>())
                        {
                            UISprite sprite = objects[i].GetComponent<UISprite>();
                            sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, maxValue);
                        }
                    }

                    fadeIn = false;
                }
            }
            else
            {
                if (!waitCheck)
                {
                    Wait();
                }
                // Reached whenever fadeInout is set with fadeIn false, including every frame after
                // the peak; a fade started this way from factor 0 ends on its first frame.
                factor -= Time.deltaTime * factorValue * 30;
                for (int i = 0; i < objects.Length; i++)
                {
                    if (objects[i].GetComponent<UILabel>())
                    {
                        UILabel label = objects[i].GetComponent<UILabel>();
                        label.color = new Color(label.color.r, label.color.g, label.color.b, factor);
                    }
                    else if (objects[i].GetComponent<UISprite>())
                    {
                        UISprite sprite = objects[i].GetComponent<UISprite>();
                        sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, factor);
                    }
                }
                //check if faded in complete        
                if (factor <= 0)
                {
                    for (int i = 0; i < objects.Length; i++)
                    {
                        if (objects[i].GetComponent<UILabel>())
                        {
                            UILabel label = objects[i].GetComponent<UILabel>();
                            label.color = new Color(label.color.r, label.color.g, label.color.b, 0);
                        }
                        else if (objects[i].GetComponent<UISprite>())
                        {
                            UISprite sprite = objects[i].GetComponent<UISprite>();
                            sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, 0);
                        }
                    }

                    // Clearing fadeInout stops all changes until the flags are set again.
                    fadeIn = false;
                    fadeInout = false;
                }
            }

        }
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(wait);
    }

}
