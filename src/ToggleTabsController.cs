/*
 * Shows the matching inventory tab. Each CustomToggleUI in TabsList whose tabId matches the given
 * id gets its sprite and child turned on, and every other tab gets them turned off. An analytics
 * design event then names the store section. OnTabClick does this for a clicked object and plays
 * the click sound, while SwitchTab does it from code without sound.
 */
using UnityEngine;

public class ToggleTabsController : MonoBehaviour 
{
	public CustomToggleUI[] TabsList;
		
	 public void OnTabClick(GameObject go)
	{
		CustomToggleUI customToggle = go.GetComponent<CustomToggleUI>();
		// An object without CustomToggleUI changes no tab and logs nothing, but the click sound
		// still plays.
		if(customToggle)
		{
			for(int i=0;i<TabsList.Length;i++)
			{
				if(customToggle.tabId == TabsList[i].tabId)
				{
					TabsList[i].activeSpirte.enabled=true;
					TabsList[i].ActiveChild.SetActive(true);
				}
				else
				{
					TabsList[i].activeSpirte.enabled=false;
					TabsList[i].ActiveChild.SetActive(false);
				}
			}

			logGAEvent(customToggle.tabId);
		}

        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);

	
	}


	public void SwitchTab(MainMManager.INVENTORY_TABS tabId)
	{
		for(int i=0;i<TabsList.Length;i++)
		{		
			if(tabId == TabsList[i].tabId)
			{
				TabsList[i].activeSpirte.enabled=true;
				TabsList[i].ActiveChild.SetActive(true);
			}
			else
			{
				TabsList[i].activeSpirte.enabled=false;
				TabsList[i].ActiveChild.SetActive(false);
			}
		}
		logGAEvent(tabId);

	}


	public void logGAEvent(MainMManager.INVENTORY_TABS id)
	{
		// Other tab ids log no event.
		switch(id)
		{
		case MainMManager.INVENTORY_TABS.BOOST_TAB :
			SingeltonBase<GAManager>.Instance.LogDesignEvent("Store Selection Menu:Boost");
			break;

		case MainMManager.INVENTORY_TABS.GOLD_GOLD :
			SingeltonBase<GAManager>.Instance.LogDesignEvent("Store Selection Menu:Gold");
			break;

		case MainMManager.INVENTORY_TABS.ITEMS_TAB :
			SingeltonBase<GAManager>.Instance.LogDesignEvent("Store Selection Menu:Item");
			break;


		case MainMManager.INVENTORY_TABS.CASH_TAB :
			SingeltonBase<GAManager>.Instance.LogDesignEvent("Store Selection Menu:Cash");
			break;
		}

	}
}
