using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Interstitial ads, asked for on every game state change (GameManager.ChangeState). A purchase
/// turns them off (UserPrefs.isIgnoreAds).
/// </summary>
public class AdsManager : SingeltonBase<AdsManager>
{
	public void DisplayAd()
	{
		if(!UserPrefs.isIgnoreAds && Advertisement.IsReady())
		{
			Advertisement.Show();
		}
	}
}
