/*
 * Plays a scale tween and a rotation tween together when the object is enabled, and plays both
 * backward when asked to hide.
 */
using UnityEngine;

public class AnimationScript : MonoBehaviour {

	public TweenScale tweenScale;
	public TweenRotation tweenrootation;
	public bool isResetOnEnable;
	
	void OnEnable()
	{
		if(isResetOnEnable)
		{
			tweenScale.ResetToBeginning();
			tweenrootation.ResetToBeginning();
		}
		tweenScale.Play();
		tweenrootation.Play();
	}

	public void playHideAnimation()
	{
		// play the animation in reverse direction.
		tweenScale.PlayReverse();
		tweenrootation.PlayReverse();
	}
}
