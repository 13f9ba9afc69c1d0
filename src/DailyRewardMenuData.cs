using System;
using UnityEngine;

public class DailyRewardMenuData : MonoBehaviour {


	public GameObject SurpriseBox;
	public GameObject DoubleBonus;
	/// <summary>
	/// Indexed by RewardType value: CASH 0 through BULLETS 4.
	/// </summary>
	private string[] spriteNames = new string[] { "cash-03", "Gold-03", "auto-aim", "Grenade-01", "+50%-damage" };

	// Used to show the progress.
	public DailyRewardItem[] dailyRewardsItems;
	public bool isRewardAvailableNow;
	public GameObject panelReward;

	public UIButton btnClaim;
	public UILabel txtTimeDue;

	// Use this for initialization
	void OnEnable () {
		// Initialize the daily rewards.
		DailyRewardsNew.instance.initializeDailyRewards(dailyRewardsItems);
		DailyRewardsNew.instance.CheckRewards();
		// Listen for events.
		DailyRewardsNew.instance.onClaimPrize += OnClaimPrize;
		DailyRewardsNew.instance.onPrizeAlreadyClaimed += OnPrizeAlreadyClaimed;
		// Handlers are attached before the refresh.
		UpdateUI();
	}
	void OnDisable()
	{
		// Stop listening events to avoid memory leaks.
		DailyRewardsNew.instance.onClaimPrize -= OnClaimPrize;
		// Mirrors OnEnable so re-enabling does not stack duplicate handlers.
		DailyRewardsNew.instance.onPrizeAlreadyClaimed -= OnPrizeAlreadyClaimed;
	}

	public void Hide()
	{
		this.gameObject.SetActive(false);
	}

	// Connect with the claim button in the UI.
	public void OnClaimClick () {
		// Claim the reward
		DailyRewardsNew.instance.ClaimPrize(DailyRewardsNew.instance.availableReward);
		// Refresh so ticks and the claim button reflect the new claim.
		UpdateUI();
	}

	// Update the controls.
	public void UpdateUI()
	{
		// Check if we have an available reward.
		isRewardAvailableNow = false;
		// Loop through all the items.
		for (int i = 0; i < dailyRewardsItems.Length; i++) {
			// Get the day count starting from one.
			var day = i + 1;

			// First initialize day.
			// Useful if you want to change dynamically number of days.
			dailyRewardsItems [i].day = day;

			// Check if the item is available.
			dailyRewardsItems [i].isAvailable =  ( day == DailyRewardsNew.instance.availableReward);

			// Check if the item is claimed.
			dailyRewardsItems [i].isClaimed = ( day <= DailyRewardsNew.instance.lastReward);

			// Check if a new daily reward is available now
			if (dailyRewardsItems [i].isAvailable) isRewardAvailableNow = true;

			// Update the UI
			dailyRewardsItems [i].SetData ();
		}

		// Show or Hide claim button
		btnClaim.gameObject.SetActive(isRewardAvailableNow);

	    
	}
	/// <summary>
	/// Sets the same flags as UpdateUI but never calls SetData or touches the button. Returns at
	/// the first available, unclaimed day, and returns false for an empty list.
	/// </summary>
	public bool isRewardAvailable()
	{
		DailyRewardsNew.instance.initializeDailyRewards(dailyRewardsItems);
		DailyRewardsNew.instance.CheckRewards();
		// Loop through all the items.
		for (int i = 0; i < dailyRewardsItems.Length; i++) {
			// Get the day count starting from one.
			var day = i + 1;
			
			// First initialize day.
			// Useful if you want to change dynamically number of days.
			dailyRewardsItems [i].day = day;
			
			// Check if the item is available.
			dailyRewardsItems [i].isAvailable =  ( day == DailyRewardsNew.instance.availableReward);
			
			// Check if the item is claimed.
			dailyRewardsItems [i].isClaimed = ( day <= DailyRewardsNew.instance.lastReward);
			
			// Check if a new daily reward is available now
			if (dailyRewardsItems [i].isAvailable&&!dailyRewardsItems [i].isClaimed) return true;
		}
		return false;
	}

	void Update()
	{
	}


	void OnClaimPrize(int day) {
		// day is 1-based. A double-gift day needs at least two rewards.
		if(dailyRewardsItems[day-1].GetComponent<DailyRewardItem>().doubleGifts)
		{
			// The enum hash code equals its numeric value, used here as a sprite index.
			DoubleBonus.gameObject.GetComponent<DoubleBonus>().item1.spriteName = spriteNames[dailyRewardsItems[day-1].GetComponent<DailyRewardItem>().rewards[0].GetHashCode()];
			DoubleBonus.gameObject.GetComponent<DoubleBonus>().item2.spriteName = spriteNames[dailyRewardsItems[day-1].GetComponent<DailyRewardItem>().rewards[1].GetHashCode()];
			DoubleBonus.SetActive(true);
		}

		else if (dailyRewardsItems[day-1].GetComponent<DailyRewardItem>().isSurprise)
		{
			SurpriseBox.SetActive(true);
		}
		else
		{
			// Invoked by name, so renaming Hide silently breaks the delayed close.
			Invoke("Hide",1f);
		}
	}
	
	/// <summary>
	/// Subscribed in OnEnable but does nothing.
	/// </summary>
	void OnPrizeAlreadyClaimed(int day) {
	}

	public void OnCloseRewardsClick()
	{
		SurpriseBox.SetActive(false);
		DoubleBonus.SetActive(false);
		// Popups are hidden first so they do not reappear when the panel is next enabled.
		this.gameObject.SetActive(false);
	}

	// Set the last reward time to minimum
	public void OnResetClick () {
		// Reset the progress.
		DailyRewardsNew.instance.Reset ();
		// Cleared after Reset and before recomputing, so CheckRewards sees the minimum time.
		DailyRewardsNew.instance.lastRewardTime = DateTime.MinValue;
		DailyRewardsNew.instance.initializeDailyRewards(dailyRewardsItems);
		DailyRewardsNew.instance.CheckRewards();

		UpdateUI();
	}
	
	public void OnAdvanceDayClick () {
		// Shifts the timer a day and recomputes, as if a day had passed.
		DailyRewardsNew.instance.timer = DailyRewardsNew.instance.timer.AddDays(1);
		DailyRewardsNew.instance.initializeDailyRewards(dailyRewardsItems);
		DailyRewardsNew.instance.CheckRewards();
		UpdateUI();
	}

	public void OnAdvanceHourClick () {
		DailyRewardsNew.instance.timer = DailyRewardsNew.instance.timer.AddHours(1);
		DailyRewardsNew.instance.initializeDailyRewards(dailyRewardsItems);
		DailyRewardsNew.instance.CheckRewards();
		UpdateUI();
	} 
	public void OnCrossClick()
	{
		this.gameObject.SetActive(false);
	}
}
