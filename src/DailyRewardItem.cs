/*
 * Shows one day's tile in the daily-reward list and applies that day's prizes when it is claimed.
 * SetData runs on every enable and turns the claimed, available and surprise flags into tick,
 * overlay, glow or alpha states. OnClaim logs the claim, then either unlocks gun gunID for a
 * surprise day or walks rewards in addBonus, saving player data once at the end.
 */
using UnityEngine;

public class DailyRewardItem : MonoBehaviour
{
	public UILabel DayLabel;
	public UISprite tickSprite;

	public UISprite overlay;
	public UISprite glow;

	public UISprite RewardActiveSprite;
	private string[] spriteNames = new string[] { "cash-03", "Gold-03", "auto-aim", "Grenade-01", "+50%-damage" };

	public enum RewardType
	{
		CASH,
		GOLD,
		AIM,
		GRENADE,
		BULLETS,
		GUN
	}

	public int day;
	public bool isClaimed; 
	public bool isAvailable;
	public RewardType[] rewards;


	public int cash;
	public int gold;
	public bool doubleGifts;
	void OnEnable()
	{
		SetData();
	}
	public bool isSurprise;
	public int gunID;

	public void SetData()
	{
		DayLabel.text = "Day " + day;

		tickSprite.gameObject.SetActive(isClaimed);

		// Surprise days skip the overlay and glow and show their state only through the reward
		// sprite's alpha: full when claimed, 0.3 otherwise.
		if (!isSurprise)
		{
			if (isAvailable || isClaimed)
				overlay.gameObject.SetActive(false);

			else
				overlay.gameObject.SetActive(true);

			glow.gameObject.SetActive(isAvailable);
		}
		else
		{
			RewardActiveSprite.alpha = isClaimed ? 1f : 0.3f;
		}
	}

	public void OnClaim()
	{
		SingeltonBase<GAManager>.Instance.LogDesignEvent("DailyRewardMenu: day: " + day + " :Claimed");
		tickSprite.gameObject.SetActive(isClaimed);
		if (isSurprise)
		{
			RewardActiveSprite.alpha = 1f;
			// gunID is one-based, so gunID 3 unlocks GunsList[2].
			SingeltonBase<PlayerDataController>.Instance.playerData.GunsList[gunID-1].gunState= PlayerDataController.GUN_STATE.UNLOCKED;
		}
		else
		{
			addBonus();
		}
	}

	private void addBonus()
	{
		// Entries are applied in array order, so a type listed twice is applied twice.
		for (int i = 0; i < rewards.Length; i++)
		{
			if (rewards[i] == RewardType.CASH)
			{
				SingeltonBase<PlayerDataController>.Instance.playerData.setPlayerCash((int)cash);
					
			}
			else if (rewards[i] == RewardType.GOLD)
			{
				SingeltonBase<PlayerDataController>.Instance.playerData.setPlayerGold((int)gold);
			}
			else if (rewards[i] == RewardType.GRENADE)
			{
				SingeltonBase<PlayerDataController>.Instance.playerData.setPlayerGernades(1);
			}
			else if (rewards[i] == RewardType.AIM)
			{
				SingeltonBase<PlayerDataController>.Instance.playerData.isAutoAim = true;
			}
		}
		SingeltonBase<PlayerDataController>.Instance.Save();
	}
}
