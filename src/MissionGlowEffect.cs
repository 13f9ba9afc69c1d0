/*
 * Each time the object is enabled, every assigned position, alpha, scale, color and rotation tween
 * is restarted from its start. The glow therefore replays from the beginning rather than resuming
 * where it stopped.
 */
using UnityEngine;

public class MissionGlowEffect : MonoBehaviour {
	
	public TweenPosition[] TweenPositionlist;
	public TweenAlpha[] TweenAlphalist;
	public TweenScale[] TweenScalelist;
	public TweenColor[] TweenColorlist;
	public TweenRotation[] TweenRotationlist;

	void OnEnable()
	{
		// Each array must be assigned, even if empty, or its loop throws.
		for(int i=0;i<TweenPositionlist.Length;i++)
		{
			TweenPositionlist[i].ResetToBeginning();
			TweenPositionlist[i].Play();
		}
		
		for(int j=0;j<TweenAlphalist.Length;j++)
		{
			TweenAlphalist[j].ResetToBeginning();
			TweenAlphalist[j].Play();
		}
		
		for(int k=0;k<TweenScalelist.Length;k++)
		{
			TweenScalelist[k].ResetToBeginning();
			TweenScalelist[k].Play();
		}

		for(int l=0;l<TweenColorlist.Length;l++)
		{
			TweenColorlist[l].ResetToBeginning();
			TweenColorlist[l].Play();
		}

		for(int m=0;m<TweenRotationlist.Length;m++)
		{
			TweenRotationlist[m].ResetToBeginning();
			TweenRotationlist[m].Play();
		}

	}
}
