/*
 * Checks that the player save file written in one run is read back by a new run in the same
 * folder, and that an unreadable file falls back to the gun templates. Also checks that a
 * singleton read before its own Awake is still the placed component, and traces experience and
 * rank through PlayerRankController into the save.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SaveAndRankTests
{
	[Fact]
	public void FirstRunCopiesTheGunTemplatesAndTheSaveIsReadBackInANewRun()
	{
		string folder = Run.Menus();
		var first = SingeltonBase<PlayerDataController>.Instance;
		Assert.True(File.Exists(Path.Combine(folder, "zombiehuntindata.dat")));
		// Gun ids run 1 to 9 in order, so a gun sits at index id − 1 in GunsList.
		Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 }, System.Array.ConvertAll(first.playerData.GunsList, g => g.id));
		Assert.Equal(25f, first.playerData.GunsList[1].damage);
		long gold = first.playerData.getPlayerGold();
		// setPlayerGold adds its argument to the current gold, so the next run expects gold − 30,
		// not −30.
		first.playerData.setPlayerGold(-30);
		first.playerData.GunsList[1].gunState = PlayerDataController.GUN_STATE.UNLOCKED;
		// Changes stay in memory until Save; the second run in this folder sees only what this
		// call wrote.
		first.Save();

		Run.Menus(folder);
		var second = SingeltonBase<PlayerDataController>.Instance.playerData;
		Assert.Equal(gold - 30, second.getPlayerGold());
		Assert.Equal(PlayerDataController.GUN_STATE.UNLOCKED, second.GunsList[1].gunState);

		// A save that cannot be read starts the game from the gun templates, as a first run does.
		File.WriteAllText(Path.Combine(folder, "zombiehuntindata.dat"), "not a save");
		Run.Menus(folder);
		var third = SingeltonBase<PlayerDataController>.Instance.playerData;
		Assert.Equal(9, third.GunsList.Length);
		Assert.Equal(PlayerDataController.GUN_STATE.LOCKED, third.GunsList[1].gunState);
		// The fallback still starts the menu on mission 1.
		Assert.Equal("Mission 1", Run.Find<UILabel>("MissionLabel").text);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ASingletonReadBeforeItsOwnAwakeStaysTheOne()
	{
		// The HUD registers with MenuManager in its Awake, before the MenuManager placed after it has woken.
		Run.Start();
		// HUD is listed first, so its Awake reads SingeltonBase<MenuManager>.Instance before
		// MenuManager's own Awake runs.
		Host.Create("[{\"name\":\"HUD\",\"components\":[{\"type\":\"HudMenuManager\"}]},{\"name\":\"MenuManager\",\"components\":[{\"type\":\"MenuManager\"}]}]");
		MenuManager placed = GameObject.Find("MenuManager").GetComponent<MenuManager>();
		Host.Frame();
		Assert.True(placed != null);
		Assert.Same(placed, SingeltonBase<MenuManager>.Instance);
	}

	[Fact]
	public void ExperienceAddsToTheSaveAndARankCheckGainsOneRankUpToTen()
	{
		Run.Menus();
		var data = SingeltonBase<PlayerDataController>.Instance.playerData;
		var ranks = SingeltonBase<PlayerRankController>.Instance;

		// Each call adds its result to the saved experience: 170 with these arguments, so two
		// calls give 2 × 170 = 340.
		ranks.calculatePlayerExperiencePoints(80, 5);
		Assert.Equal(170, ranks.ExpPoints);
		ranks.calculatePlayerExperiencePoints(80, 5);
		Assert.Equal(340, data.getPlayerExperiencePoints());

		// One check raises at most one rank and sets isRankUp; the next check at the same
		// experience clears it.
		ranks.RankUpCheck();
		Assert.True(ranks.isRankUp);
		Assert.Equal(2, data.getPlayerRank());
		ranks.RankUpCheck();
		Assert.False(ranks.isRankUp);
		Assert.Equal(2, data.getPlayerRank());

		data.setPlayerExperiencePoints(10000);
		ranks.RankUpCheck();
		Assert.Equal(3, data.getPlayerRank());
		data.setPlayerExperiencePoints(20000);
		// Ten checks at 20000 stop at rank 10, the highest.
		for (int i = 0; i < 10; i++) ranks.RankUpCheck();
		Assert.Equal(10, data.getPlayerRank());
	}
}
