/*
 * Checks the main menu scene: ad SDK start-up and its timed interstitial sequence, the delayed
 * move to vehicle selection, the store links, the sound toggle and quit logging. As in the level
 * tests, waits add up, so counts checked between waits bound when each log line appears.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	[Fact]
	public void MenuStartInitialisesTheAdSdkAndShowsOneChartboostInterstitial()
	{
		Game.Start(0);
		// By 0.08 s the SDK is initialised without config and has asked for a MainMenu
		// interstitial, but no Chartboost line has been logged yet. The interstitial is cached by
		// 0.12 s, shown by 0.52 s, and two Chartboost lines exist by 2.52 s.
		Game.Play("wait 0.08");
		Assert.Contains("GssAdSdk: init(null)", Game.Output);
		Assert.Contains("GssAdSdk: interstitial MainMenu", Game.Output);
		Assert.Equal(0, Game.Count("Chartboost"));
		Game.Play("wait 0.04");
		Assert.Equal(1, Game.Count("interstitial cached"));
		Game.Play("wait 0.4");
		Assert.Equal(1, Game.Count("interstitial shown"));
		Game.Play("wait 2");
		Assert.Equal(2, Game.Count("Chartboost"));

		// A later config response initialises the SDK again, this time with the config.
		Game.Get<MainMenu>("MainMenu").NetworkCallSuccess("config");
		Assert.Contains("GssAdSdk: init(config)", Game.Output);
	}

	[Fact]
	public void PlayLoadsVehicleSelectionOneSecondAfterThePress()
	{
		Game.Start(0);
		// The scene is still 0 at 0.96 s and is 1 by 1.02 s, so the load waits about a second.
		Game.Play("click MainMenu PlayBtnPressed", "wait 0.96");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Contains("GssAdSdk: interstitial LevelSelection", Game.Output);
		Game.Play("wait 0.06");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1, Game.Count("BtnTap plays"));

		// With Sound stored as 0, pressing Play again adds no tap sound.
		PlayerPrefs.SetInt("Sound", 0);
		Game.Play("scene 0", "click MainMenu PlayBtnPressed");
		Assert.Equal(1, Game.Count("BtnTap plays"));
	}

	[Fact]
	public void RateAndMoreGamesOpenTheStore()
	{
		Game.Start(0);
		Game.Play("click MainMenu RateBtnPressed", "click MainMenu MoreGameBtnPressed");
		Assert.Contains("open https://play.google.com/store/apps/details?id=", Game.Output);
		Assert.Contains("open https://play.google.com/store/apps/developer?id=", Game.Output);
	}

	[Fact]
	public void SoundTogglesFromOnWhenUnsetAndTapsWhileOn()
	{
		Game.Start(0);
		// Sound is on when the pref is unset, so the first press turns it off. Taps follow the
		// state before the press: on (1 tap), off (none), on (2 taps).
		Game.Play("click MainMenu SoundBtnPressed");
		Assert.Equal(0, PlayerPrefs.GetInt("Sound", 1));
		Assert.Equal("SoundOff", Game.Get<RawImage>("SoundBtn").texture.name);
		Game.Play("click MainMenu SoundBtnPressed");
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.Equal("SoundOn", Game.Get<RawImage>("SoundBtn").texture.name);
		Assert.Equal(1, Game.Count("BtnTap plays"));
		Game.Play("click MainMenu SoundBtnPressed");
		Assert.Equal(2, Game.Count("BtnTap plays"));
	}

	[Fact]
	public void QuitTellsTheAdSdk()
	{
		Game.Start(0);
		Game.Play("quit");
		Assert.Contains("GssAdSdk: application quit", Game.Output);
	}
}
