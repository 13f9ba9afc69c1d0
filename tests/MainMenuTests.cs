// Jobs 1 and 2: the main menu (view NewMenus/ZMainMenu, MainMManager) at launch and its navigation with the back key.
using System;
using UnityEngine;
using Xunit;

public class MainMenuTests
{
	static string Text(string name) { return Run.Find<UILabel>(name).text; }
	static bool Shown(string name) { return Host.Find(name) != null; }

	static void Back()
	{
		Host.PressKey(KeyCode.Escape);
		Host.Frame();
	}

	// A save in which the tutorial is over: back on the main menu is ignored until then (MenuManager).
	static string SaveWithTutorialDone()
	{
		string folder = Run.Menus();
		SingeltonBase<PlayerDataController>.Instance.playerData.tutorialState = (int)TutorialController.TutorialState.DONE;
		SingeltonBase<PlayerDataController>.Instance.Save();
		return folder;
	}

	[Fact]
	public void LaunchShowsTheSaveAndASecondStartShowsTheSavedChange()
	{
		string folder = Run.Menus();
		Assert.Equal("1", Text("RankLabel"));
		Assert.Equal("90", Text("GoldLabel"));
		Assert.Equal("100", Text("CashLabel"));
		Assert.Equal(0.1f, Run.Find<UISlider>("RankSlider").value);
		Assert.Equal("Mission 1", Text("MissionLabel"));
		Assert.True(Shown("EasyMission"));
		Assert.False(Shown("MediumMission") || Shown("HardMission") || Shown("BossMission"));
		// Day 1 is due on a fresh save.
		Assert.True(Shown("DailyBonus"));
		Assert.False(Shown("WelcomeBack") || Shown("RankUp") || Shown("GameComplete"));

		Run.Tap("ClaimButton");
		Host.Wait(1.5f);
		Assert.False(Shown("DailyBonus"));

		Run.Menus(folder);
		Assert.Equal("200", Text("CashLabel"));
		Assert.Equal("90", Text("GoldLabel"));
		Assert.False(Shown("DailyBonus"));
		Assert.False(Shown("WelcomeBack"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void WelcomeBackRankUpGameCompleteAndTheMissionsDifficultyShowWhenTheirConditionsHold()
	{
		string folder = Run.Menus();
		PlayerData data = SingeltonBase<PlayerDataController>.Instance.playerData;
		data.incrementRank();
		data.lastCompletedLevel = 19;
		SingeltonBase<PlayerDataController>.Instance.Save();

		// A day away, past the last level, and a rank up from the mission just played.
		Run.Start(folder);
		CryptoPlayerPrefs.SetString("lastPlayDateTime", DateTime.Now.AddHours(-25).ToBinary().ToString());
		CryptoPlayerPrefs.Save();
		Host.LoadScene("MenusScene");
		SingeltonBase<PlayerRankController>.Instance.isRankUp = true;
		Host.Frames(2);
		Assert.True(Shown("WelcomeBack"));
		Assert.True(Shown("GameComplete"));
		Assert.Equal("Mission 1", Text("MissionLabel"));
		Assert.True(Shown("RankUp"));
		Assert.Equal("1000", Text("RankCash"));
		Assert.Equal("10", Text("RankGold"));

		// Mission 5 is a boss mission.
		SingeltonBase<PlayerDataController>.Instance.playerData.lastCompletedLevel = 5;
		SingeltonBase<PlayerDataController>.Instance.Save();
		Run.Menus(folder);
		Assert.Equal("Mission 5", Text("MissionLabel"));
		Assert.True(Shown("BossMission"));
		Assert.False(Shown("EasyMission"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void BackClosesASubScreenWalksBackTheScreensAndQuitsOnTheSecondBackOnTheMainMenu()
	{
		// During the tutorial back does nothing on the main menu.
		Run.Menus();
		Back();
		Back();
		Assert.False(Application.quitRequested);

		Run.Menus(SaveWithTutorialDone());
		Run.Tap("DailyClose");
		Run.Tap("SettingsButton");
		Assert.True(Shown("SettingsPopup"));
		Back();
		Host.Wait(0.6f);
		Assert.False(Shown("SettingsPopup"));
		Assert.True(Shown("MainScreen"));

		Run.Tap("EasyMission");
		Assert.True(Shown("MissionsScreen"));
		Assert.Equal("[b]DIFFICULTY : EASY[/b]", Text("MissionDifficulty"));
		Back();
		Assert.True(Shown("MainScreen"));
		Assert.True(Shown("MainMenuBg"));

		Run.Tap("InventoryButton");
		Run.Tap("BoostsButton");
		Assert.True(Shown("StoreScreen"));
		Assert.True(Shown("DimeBg"));
		Back();
		Assert.True(Shown("InventoryScreen"));
		Run.Tap("InventoryWeapons");
		Assert.True(Shown("WeaponScreen"));
		Run.Tap("WeaponsBack");
		Assert.True(Shown("InventoryScreen"));
		Back();
		Assert.True(Shown("MainScreen"));
		Assert.False(Application.quitRequested);
		// The start's loop ends once the game asked to quit.
		Program.Command("back");
		Assert.True(Application.quitRequested);
		Assert.Empty(Host.Errors);
	}
}
