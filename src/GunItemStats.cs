/*
 * Fills one gun entry of a menu list from the saved player data: its name, its unlock rank, and
 * whether it is equipped, owned or locked. Each entry adds itself to the static gunsStateList in
 * Awake and leaves it in OnDestroy, which gives one place to reach every entry. Whenever an entry
 * is enabled, it re-reads the data and sets its gun picture from gunId.
 */
using UnityEngine;
using System.Collections.Generic;
using ZombieCityNamespace;
/// <summary>
/// Gun item stats.
/// this will be populated dynamically and setActive false , to manage only one panel for gun reuse
/// </summary>
public class GunItemStats : MonoBehaviour 
{
	/// <summary>
	/// Static, so it spans every instance that has run Awake, including panels later set inactive;
	/// a destroyed panel leaves it.
	/// </summary>
	public static List<GunItemStats> gunsStateList = new List<GunItemStats>();
	
	public int gunId;
	public UILabel gunNameLabel;
	public UILabel gunRankLabel;
	public UISprite gunSprite;
	public UISprite bgSprite;
	public UISprite gunEquibedSprite;
	public UISprite gunOwenedSprite;
	public GameObject gunLockedPanel;
	public bool isBuyByCash;
	
	void Awake()
	{
		gunsStateList.Add(this);
	}

	void OnDestroy()
	{
		gunsStateList.Remove(this);
	}


	void OnEnable()
	{
		refreshContents();
		// The sprite name is built from gunId, for example gunId 3 gives "b_gun_3".
		gunSprite.spriteName = "b_gun_"+gunId;
	}



	public void refreshContents()
	{
		PlayerData playerData = SingeltonBase<PlayerDataController>.Instance.playerData;
		
		// With no player data loaded, the labels and markers keep whatever they showed before.
		if(playerData != null)
		{
			// gunId is 1-based: gunId 1 reads GunsList[0].
			PlayerGunSerialized playerGunSerialized = playerData.GunsList[gunId-1];
			gunNameLabel.text = playerGunSerialized.name;
			
			if(playerGunSerialized.unlockRank == -1)
			{
				gunRankLabel.text = string.Empty;
			}
			
			else
			{
				gunRankLabel.text = "Rank " + playerGunSerialized.unlockRank; 
			}
			
			// Equipped shows the equipped marker, unlocked shows the owned marker, and any other
			// state shows the lock panel instead.
			if(playerGunSerialized.gunState == PlayerDataController.GUN_STATE.EQUIPED)
			{
				gunEquibedSprite.enabled = true;
				gunOwenedSprite.enabled = false;
				gunLockedPanel.SetActive(false);
			}
			
			else if(playerGunSerialized.gunState == PlayerDataController.GUN_STATE.UNLOCKED)
			{
				gunEquibedSprite.enabled = false;
				gunOwenedSprite.enabled = true;
				gunLockedPanel.SetActive(false);
			}
			
			else
			{
				gunEquibedSprite.enabled = false;
				gunOwenedSprite.enabled = false;
				gunLockedPanel.SetActive(true);
			}
		}
	}
	
	
	
	/// <summary>
	/// Highlights this entry when id matches gunId and restores the plain background otherwise;
	/// calling it on every entry leaves only the chosen one highlighted.
	/// </summary>
	public void setSelectedPanel(int id)
	{
		if(gunId == id)
		{
			////backgroungImage////
			bgSprite.spriteName = "selected-gun";
			
			// For gunId 2 only, the UIButton on the background is also given the same sprite for
			// hover, pressed and normal, so its button states keep the chosen look.
			if( gunId == 2)
			{
				UIButton uiButton = bgSprite.GetComponent<UIButton>();
				if(uiButton)
				{
					uiButton.hoverSprite = "selected-gun";
					uiButton.pressedSprite = "selected-gun";
					uiButton.normalSprite = "selected-gun";
				}
			}
			
		}
		
		else
		{
			bgSprite.spriteName = "guns-bg";
			if( gunId == 2)
			{
				UIButton uiButton = bgSprite.GetComponent<UIButton>();
				if(uiButton)
				{
					uiButton.hoverSprite = "guns-bg";
					uiButton.pressedSprite = "guns-bg";
					uiButton.normalSprite = "guns-bg";
				}
			}
		}
	}

}
