// Stands in for the project's Twitter layer over the Prime31 Twitter plugin: SocialManager (the object tagged
// "SocialManager": login state and login) and SocialManagerLocalize (on the tweet popup tagged "TweetPopup": post and
// close). Login succeeds at once and lasts for the program run; each posted tweet is recorded (and printed). Nothing
// goes over the network.
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public class SocialManager : MonoBehaviour
	{
		/// <summary>Whether the player is logged in to Twitter (kept across scenes).</summary>
		public static bool twitterLoggedIn;
		/// <summary>The text of each tweet posted, in order.</summary>
		public static readonly List<string> tweets = new List<string>();

		public bool TwitterIsLogedIn() { return twitterLoggedIn; }

		/// <summary>Logs the player in to Twitter (at once).</summary>
		public void TwitterLogin()
		{
			twitterLoggedIn = true;
			Debug.Log("Twitter: logged in");
		}
	}

	public class SocialManagerLocalize : MonoBehaviour
	{
		/// <summary>The tweet's text; messageLabel's text when a label is set.</summary>
		public string tweetText = "Come and fight the zombies with me!";
		public UILabel messageLabel;

		/// <summary>Posts the tweet (when logged in) and closes the dialog.</summary>
		public void postTweet()
		{
			string text = messageLabel != null ? messageLabel.text : tweetText;
			if (SocialManager.twitterLoggedIn)
			{
				SocialManager.tweets.Add(text);
				Debug.Log("Twitter: posted \"" + text + "\"");
			}
			else Debug.Log("Twitter: not logged in, tweet not posted");
			hideTwitterDialogue();
		}

		/// <summary>Closes the tweet dialog (the popup object goes).</summary>
		public void hideTwitterDialogue()
		{
			Debug.Log("Twitter: dialog closed");
			Destroy(gameObject);
		}
	}
}
