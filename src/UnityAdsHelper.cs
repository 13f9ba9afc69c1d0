using UnityEngine;
using UnityEngine.Advertisements;
using System;

/// <summary>
/// Shows Unity Ads videos and reports each result to MenuManager.UpdateUnityAdStatus.
/// </summary>
public static class UnityAdsHelper
{
	// Set by the free gold / rewarded video buttons before ShowAd; cleared once the result is
	// reported, so a later ad (the revive video) counts as not rewarded.
	public static bool isRewardedAd = false;

	public static bool IsReady(string zone)
	{
		return Advertisement.IsReady(zone);
	}

	public static void ShowAd(string zone)
	{
		ShowOptions options = new ShowOptions();
		options.resultCallback = HandleShowResult;
		Advertisement.Show(zone, options);
	}

	static void HandleShowResult(ShowResult result)
	{
		switch(result)
		{
		case ShowResult.Finished:
			if(isRewardedAd)
			{
				// Read back by GameManager.ShowVideoAdToUser with DateTime.FromBinary.
				UserPrefs.adLastTime = DateTime.Now.ToBinary().ToString();
				UserPrefs.Save();
			}
			SingeltonBase<MenuManager>.Instance.UpdateUnityAdStatus(MenuManager.UnityAdStatus.FINISHED);
			break;
		case ShowResult.Skipped:
			SingeltonBase<MenuManager>.Instance.UpdateUnityAdStatus(MenuManager.UnityAdStatus.SKIPPED);
			break;
		case ShowResult.Failed:
			SingeltonBase<MenuManager>.Instance.UpdateUnityAdStatus(MenuManager.UnityAdStatus.FAILED);
			break;
		}
		isRewardedAd = false;
	}
}
