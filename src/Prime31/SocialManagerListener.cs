/*
 * Routes Twitter button presses: a Twitter or share press opens the tweet popup prefab when
 * SocialManager reports a logged-in session, and otherwise starts Twitter login. Post and cancel
 * presses go to the SocialManagerLocalize on the object tagged TweetPopup. The public methods play
 * the click sound first, while OnClick picks the same actions from the GameObject's name and plays
 * no sound.
 */
using System;
using UnityEngine;

namespace Prime31
{
	public class SocialManagerListener : MonoBehaviour
	{
		public void tweet() {
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
			SocialManager socialManager = GameObject.FindGameObjectWithTag("SocialManager").GetComponent<SocialManager>();
			// The tag lookup finds only an active object tagged SocialManager, and Resources.Load
			// needs the prefab at NewMenus/TweetPopup under a Resources folder.
			if ((socialManager) && (socialManager.TwitterIsLogedIn())){
				Instantiate(Resources.Load("NewMenus/TweetPopup"));
			}
			else {
				socialManager.TwitterLogin();
			}
		}
		
		public void postTweet() {
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
			// An active object tagged TweetPopup with a SocialManagerLocalize component must exist
			// when this runs.
			SocialManagerLocalize socialManager = GameObject.FindGameObjectWithTag("TweetPopup").GetComponent<SocialManagerLocalize>();
			
			socialManager.postTweet();
		}
		
		public void cancelTweet() {
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
			SocialManagerLocalize socialManager = GameObject.FindGameObjectWithTag("TweetPopup").GetComponent<SocialManagerLocalize>();
			
			socialManager.hideTwitterDialogue();
		}


        void OnClick()
        {
            // The action depends on the exact GameObject name, so renaming a button in the scene
            // turns off its action.
            if (gameObject.name.Equals("btnTwitter"))            
            {
				SocialManager socialManager = GameObject.FindGameObjectWithTag("SocialManager").GetComponent<SocialManager>();
				if ((socialManager) && (socialManager.TwitterIsLogedIn())){
					Instantiate(Resources.Load("NewMenus/TweetPopup"));
				}
				else {
					socialManager.TwitterLogin();
				}
            }
            else if (gameObject.name.Equals("btnShare"))
            {
				SocialManager socialManager = GameObject.FindGameObjectWithTag("SocialManager").GetComponent<SocialManager>();
				if (socialManager.TwitterIsLogedIn()){
					Instantiate(Resources.Load("NewMenus/TweetPopup"));
				}
				else {
					socialManager.TwitterLogin();
				}
            }
            else if (gameObject.name.Equals("btnPostTweet"))
            {
				SocialManagerLocalize socialManager = GameObject.FindGameObjectWithTag("TweetPopup").GetComponent<SocialManagerLocalize>();

				socialManager.postTweet();
            }
            else if (gameObject.name.Equals("btnCancelTweet"))
            {
				SocialManagerLocalize socialManager = GameObject.FindGameObjectWithTag("TweetPopup").GetComponent<SocialManagerLocalize>();
				
				socialManager.hideTwitterDialogue();
            }
        }
	}
}
