/*
 * Shows the Google Play Games leaderboard from the menu, first submitting the player's experience
 * points as the score. If the local user is not signed in, it activates the Play Games platform
 * and authenticates. On success it sends the CallBackFunction message back to this object, which
 * repeats the submit-and-show step; on failure only a log line is written. Score reporting is
 * asynchronous and only logs its outcome.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

public class LeaderBoardManager : MonoBehaviour
{
	private bool mWaitingForAuth = false;
	
	bool isGoogleLoggedIn()
	{
		return Social.localUser.authenticated;
	}

	#region IOS_Google
	private void GoogleLogin(GameObject caller, string callback)
	{
		PlayGamesPlatform.Activate();
		// Authenticate and register a ProcessAuthentication callback
		// This call needs to be made before we can proceed to other calls in the Social API
		mWaitingForAuth = true;
		Debug.Log("Authenticating Google...");
		// Authenticate returns at once and the lambda runs later, so mWaitingForAuth is true only
		// between the call and the result.
		Social.localUser.Authenticate ((bool success) => {
			// if no success in authentication
			mWaitingForAuth = false;
			if (success)
			{
				Debug.Log("Google Success : Welcome " + Social.localUser.userName);
				string value = PlayGamesPlatform.Instance.GetToken();
				Debug.Log(string.IsNullOrEmpty(value) ? "No token received." : "Token received.");
				// SendMessage calls the method named by callback on caller's components, so
				// renaming CallBackFunction breaks this link without a compile error.
				caller.SendMessage(callback);
			}
			else
			{
				Debug.Log("Google Authentication failed.");
			}
		}
		);
	}

	#endregion
	public void ShowLeaderBoard()
	{
		
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
		SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:Leaderboard");
		if(isGoogleLoggedIn())
		{
			SubmitScore(SingeltonBase<PlayerDataController>.Instance.playerData.getPlayerExperiencePoints());
			// The score is reported just before the UI opens, but the report finishes
			// asynchronously, so the board shown may not yet include it.
			PlayGamesPlatform.Instance.ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
		}
		else
		{
			GoogleLogin(gameObject,"CallBackFunction");
		}
	}

	public void CallBackFunction()
	{
		if(isGoogleLoggedIn())
		{
			SubmitScore(SingeltonBase<PlayerDataController>.Instance.playerData.getPlayerExperiencePoints());
			PlayGamesPlatform.Instance.ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
		}
		Debug.Log( "Callback received.");
	}

	private void SubmitScore(long score)
	{
		Social.ReportScore(score, "YOUR_LEADERBOARD_ID", (bool success) => 
		{
			Debug.Log("Score " + score);
			if (success)
			{
				Debug.Log("GoogleLeaderboard Score Post Success");
			}
			else
			{
				Debug.Log("GoogleLeaderboard Unable to post score");
			}
		}
		);
	}
}
