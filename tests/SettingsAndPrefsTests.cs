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

	[Fact]
	public void ATapOnAScreenButtonReachesItsScreen()
	{
		Run.Menus();
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.SETTINGS);
		Host.Frame();
		Assert.NotNull(Host.Find("SettingsMenu(Clone)"));

		Run.Tap("SettingsMenu(Clone)/OK");
		Host.Frame();
		Assert.Equal(GameManager.GameState.MAINMENU, SingeltonBase<GameManager>.Instance.GetCurrentGameState());
		Assert.Null(Host.Find("SettingsMenu(Clone)"));
	}

	[Fact]
	public void SoundOffIsSavedAndMutesTheGame()
	{
		string folder = Run.Menus();
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.SETTINGS);
		Host.Frame();

		Run.Tap("SoundOff");
		var sound = SingeltonBase<SoundManager>.Instance;
		Assert.True(sound.gamePlayEffectsSource.mute);
		Assert.True(AudioListener.pause);
		Assert.Equal("off-selected", Run.Find<UISprite>("SoundOff").spriteName);

		Run.Menus(folder);
		Assert.False(UserPrefs.isSoundEnabled);
		Assert.True(SingeltonBase<SoundManager>.Instance.playerAudioSource.mute);
	}
}
