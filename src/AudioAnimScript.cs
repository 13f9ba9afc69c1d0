/*
 * Plays one clip when the object is enabled and another when asked to hide; with no AudioSource
 * assigned, nothing plays.
 */
using UnityEngine;

public class AudioAnimScript : MonoBehaviour {

	public AudioSource audioSource;
	public AudioClip audioApearClip;
	public AudioClip audioDisApearClip;

	
	void OnEnable()
	{
		if(audioSource)
		{
			audioSource.PlayOneShot(audioApearClip);
		}
	}

	public void playHideAnimation()
	{
		// play the disappear sound.
		if(audioSource)
		{
			audioSource.PlayOneShot(audioDisApearClip);
		}
	}
}
