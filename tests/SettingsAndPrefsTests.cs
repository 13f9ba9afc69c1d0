/*
 * Checks that UserPrefs values written by Save come back through Load in a new run on the same
 * folder.
 */
using UnityEngine;
using Xunit;

public class SettingsAndPrefsTests
{
	[Fact]
	public void UserPrefsSavedInOneRunAreLoadedInTheNext()
	{
		string folder = Run.Start();
		UserPrefs.Load();
		Assert.True(UserPrefs.isTutorialShow);
		UserPrefs.isMusicEnabled = false;
		UserPrefs.health = 55;
		UserPrefs.levelNo = 4;
		UserPrefs.isIgnoreAds = true;
		UserPrefs.currentMissionNo = 3;
		UserPrefs.lastPlayedLevel = 3;
		UserPrefs.welcomeBackRewardLevel = 2;
		UserPrefs.totalEnemiesKilled = 7;
		UserPrefs.Save();

		Run.Start(folder);
		// The new run puts the static fields back to their starting values, so nothing saved shows
		// until Load is called.
		Assert.True(UserPrefs.isMusicEnabled);
		UserPrefs.Load();
		Assert.False(UserPrefs.isTutorialShow);
		Assert.False(UserPrefs.isMusicEnabled);
		Assert.True(UserPrefs.isSoundEnabled);
		Assert.Equal(55f, UserPrefs.health);
		Assert.Equal(4, UserPrefs.levelNo);
		Assert.True(UserPrefs.isIgnoreAds);
		Assert.Equal(3, UserPrefs.currentMissionNo);
		Assert.Equal(3, UserPrefs.lastPlayedLevel);
		Assert.Equal(2, UserPrefs.welcomeBackRewardLevel);
		Assert.Equal(7, UserPrefs.totalEnemiesKilled);
	}

}
