/*
 * Fills and animates the out-of-money popup. On enable it plays its tweens and reads the static
 * out-of-gold flag in the main menu manager to show either the gold message and icons or the cash
 * ones. playHideAnimation runs the tweens backwards.
 */
using UnityEngine;

public class OutOfCash : MonoBehaviour
{
    public UILabel MessageLabel;
    public UISprite cashOrGoldSprite;
    public UISprite cashOrGoldSpriteTop;
    public TweenScale tweenScale;
    public TweenRotation tweenrootation;

    void OnEnable()
    {
        tweenScale.Play();
        tweenrootation.Play();
        if (MainMManager.isOutOfGoldScenero)
        {
            MessageLabel.text = "[b]YOU DON't Have \n Enough Gold![/b]";

            cashOrGoldSprite.spriteName = "gold_1";
            cashOrGoldSpriteTop.spriteName = "out-of-gold";
        }
        else
        {
            MessageLabel.text = "[b]YOU DON't Have \n Enough Cash![/b]";
            cashOrGoldSprite.spriteName = "cash_1";
            cashOrGoldSpriteTop.spriteName = "out-of-cash";
        }
    }


    public void playHideAnimation()
    {
        tweenScale.PlayReverse();
        tweenrootation.PlayReverse();
    }
}
