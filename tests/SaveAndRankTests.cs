using System.IO;
using UnityEngine;
using Xunit;

public class SaveAndRankTests
{
	static PlayerDataController MakeController(params int[] gunIds)
	{
		PlayerDataController controller = null;
		Host.Build(() =>
		{
			var go = new GameObject("PlayerDataController");
			controller = go.AddComponent<PlayerDataController>();
			controller.GunsList = new PlayerGun[gunIds.Length];
			for (int i = 0; i < gunIds.Length; i++)
			{
				var gun = controller.GunsList[i] = new GameObject("Gun" + gunIds[i]).AddComponent<PlayerGun>();
				gun.transform.parent = go.transform;
				gun.id = gunIds[i];
				gun.damage = 10 * gunIds[i];
				gun.gunState = i == 0 ? PlayerDataController.GUN_STATE.EQUIPED : PlayerDataController.GUN_STATE.LOCKED;
			}
		});
		return controller;
	}

	[Fact]
	public void FirstRunCopiesTemplatesAndTheSaveIsReadBackInANewRun()
	{
		string folder = Run.Start();
		var first = MakeController(1, 2);
		Assert.True(File.Exists(Path.Combine(folder, "zombiehuntindata.dat")));
		Assert.Equal(new[] { 1, 2 }, System.Array.ConvertAll(first.playerData.GunsList, g => g.id));
		Assert.Equal(20f, first.playerData.GunsList[1].damage);
		first.playerData.setPlayerGold(-30);
		first.playerData.GunsList[1].gunState = PlayerDataController.GUN_STATE.UNLOCKED;
		first.Save();

		Run.Start(folder);
		var second = MakeController(7);
		Assert.Equal(60, second.playerData.getPlayerGold());
		Assert.Equal(2, second.playerData.GunsList.Length);
		Assert.Equal(PlayerDataController.GUN_STATE.UNLOCKED, second.playerData.GunsList[1].gunState);
	}

	[Fact]
	public void ExperienceAddsToTheSaveAndARankCheckGainsOneRankUpToTen()
	{
		Run.Start();
		var data = MakeController(1);
		PlayerRankController ranks = null;
		Host.Build(() =>
		{
			ranks = new GameObject("PlayerRankController").AddComponent<PlayerRankController>();
			ranks.rankData = new RankData[11];
			for (int i = 0; i < 11; i++) ranks.rankData[i] = new RankData(i * 100, 0, 0, 0);
		});
		Host.Frame();

		ranks.calculatePlayerExperiencePoints(80, 5);
		Assert.Equal(170, ranks.ExpPoints);
		ranks.calculatePlayerExperiencePoints(80, 5);
		Assert.Equal(340, data.playerData.getPlayerExperiencePoints());

		ranks.RankUpCheck();
		Assert.True(ranks.isRankUp);
		Assert.Equal(2, data.playerData.getPlayerRank());
		ranks.RankUpCheck();
		ranks.RankUpCheck();
		Assert.Equal(4, data.playerData.getPlayerRank());
		ranks.RankUpCheck();
		Assert.False(ranks.isRankUp);
		Assert.Equal(4, data.playerData.getPlayerRank());

		data.playerData.setPlayerExperiencePoints(10000);
		for (int i = 0; i < 10; i++) ranks.RankUpCheck();
		Assert.Equal(10, data.playerData.getPlayerRank());
	}
}
