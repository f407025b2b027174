using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void PlayLoadsVehicleSelectionOneSecondAfterThePress()
	{
		Game.Start(0);
		Game.Play("click MainMenu PlayBtnPressed", "wait 0.96");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Contains("GssAdSdk: interstitial LevelSelection", Game.Output);
		Game.Play("wait 0.06");
		Assert.Equal(1, Application.loadedLevel);
		Assert.DoesNotContain("BtnTap plays", Game.Output);

		PlayerPrefs.SetInt("Sound", 1);
		Game.Play("scene 0", "click MainMenu PlayBtnPressed");
		Assert.Contains("BtnTap plays", Game.Output);
	}
}
