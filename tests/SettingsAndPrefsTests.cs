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
		UserPrefs.Save();

		Run.Start(folder);
		Assert.True(UserPrefs.isMusicEnabled);
		UserPrefs.Load();
		Assert.False(UserPrefs.isTutorialShow);
		Assert.False(UserPrefs.isMusicEnabled);
		Assert.True(UserPrefs.isSoundEnabled);
		Assert.Equal(55f, UserPrefs.health);
		Assert.Equal(4, UserPrefs.levelNo);
		Assert.True(UserPrefs.isIgnoreAds);
	}

}
