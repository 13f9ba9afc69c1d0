using UnityEngine;
using System;

/// <summary>
/// Daily reward progress behind DailyRewardMenuData. Days count from 1: lastReward is the last
/// claimed day (0 before any claim) and availableReward the day that may be claimed now (0 when
/// none is due). The next day is due a day after the last claim; after the last day the rewards
/// start again at day 1. The last claimed day and its time are kept in the prefs.
/// </summary>
public class DailyRewardsNew : MonoBehaviour {

	public static DailyRewardsNew instance;

	public delegate void OnClaimPrize(int day);
	public OnClaimPrize onClaimPrize;

	public delegate void OnPrizeAlreadyClaimed(int day);
	public OnPrizeAlreadyClaimed onPrizeAlreadyClaimed;

	public int availableReward;
	public int lastReward;
	public DateTime lastRewardTime;
	// The clock the checks use; the menu's debug buttons move it on by an hour or a day.
	public DateTime timer;

	DailyRewardItem[] rewards;

	const string LAST_REWARD_KEY = "dailyRewardLastDay";
	const string LAST_REWARD_TIME_KEY = "dailyRewardLastTime";

	void Awake()
	{
		instance = this;
		timer = DateTime.Now;
	}

	void Update()
	{
		timer = timer.AddSeconds(Time.deltaTime);
	}

	/// <summary>
	/// Takes the menu's day items and reads the saved progress.
	/// </summary>
	public void initializeDailyRewards(DailyRewardItem[] items)
	{
		rewards = items;
		lastReward = CryptoPlayerPrefs.GetInt(LAST_REWARD_KEY, 0);
		// Stored in binary form like UserPrefs.lastPlayDateTime; "0" is DateTime.MinValue, so the
		// first day is due at once.
		lastRewardTime = DateTime.FromBinary(Convert.ToInt64(CryptoPlayerPrefs.GetString(LAST_REWARD_TIME_KEY, "0")));
	}

	public void CheckRewards()
	{
		if(timer.Subtract(lastRewardTime).TotalDays >= 1)
		{
			if(lastReward >= rewards.Length)
			{
				lastReward = 0;
			}
			availableReward = lastReward + 1;
		}
		else
		{
			availableReward = 0;
		}
	}

	/// <summary>
	/// Claims day if it is the one due: the day item grants its reward, the claim is saved and
	/// onClaimPrize is raised. A day already claimed raises onPrizeAlreadyClaimed.
	/// </summary>
	public void ClaimPrize(int day)
	{
		if(day > 0 && day == availableReward)
		{
			lastReward = day;
			lastRewardTime = timer;
			CryptoPlayerPrefs.SetInt(LAST_REWARD_KEY, lastReward);
			CryptoPlayerPrefs.SetString(LAST_REWARD_TIME_KEY, lastRewardTime.ToBinary().ToString());
			CryptoPlayerPrefs.Save();

			rewards[day-1].isClaimed = true;
			rewards[day-1].OnClaim();
			// OnClaim saves the bonuses but not a surprise gun.
			SingeltonBase<PlayerDataController>.Instance.Save();

			CheckRewards();
			if(onClaimPrize != null)
			{
				onClaimPrize(day);
			}
		}
		else if(day <= lastReward)
		{
			if(onPrizeAlreadyClaimed != null)
			{
				onPrizeAlreadyClaimed(day);
			}
		}
	}

	/// <summary>
	/// Forgets every claim, so day 1 is due again.
	/// </summary>
	public void Reset()
	{
		lastReward = 0;
		availableReward = 0;
		lastRewardTime = DateTime.MinValue;
		CryptoPlayerPrefs.SetInt(LAST_REWARD_KEY, 0);
		CryptoPlayerPrefs.SetString(LAST_REWARD_TIME_KEY, "0");
		CryptoPlayerPrefs.Save();
	}
}
