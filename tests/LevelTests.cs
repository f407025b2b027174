/*
 * Drives level scenes with scripted Game.Play commands (speed, stay, leave, wait, click) and
 * checks the controller, UI objects, logged output and saved prefs that result. Waits add up
 * within a test, so an assertion placed between two waits pins an event to a time window. For
 * example, Man2 is absent 1.04 s into the stop and present by 2.74 s.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
	/// <summary>
	/// A property body, so the lookup by name runs again on every access rather than being cached.
	/// </summary>
	static UIController Controller { get { return Game.Get<UIController>("UIController"); } }

	[Fact]
	public void BusStopSendsPassengersOutOfTheDoorAndTheLastStopCompletesTheLevel()
	{
		Game.Start(3);
		// A speed of exactly 7 is still inside the stop limit, and a 0.02 s stay is enough to
		// start braking.
		Game.Play("speed Lifter1 7", "stay Stop1 Lifter1", "wait 0.02");
		Assert.True(Controller.isBraking);
		Game.Play("wait 1.02");
		// At 1.04 s into the stop the first passenger is at x = -1 and animating, while the second
		// has not been spawned yet.
		Assert.Equal(-1, Host.Named("Man1(Clone)").transform.position.x);
		Assert.True(Game.Get<Animation>("Man1(Clone)").isPlaying);
		Assert.Null(Host.Named("Man2(Clone)"));
		// 1.04 + 1.7 = 2.74 s, so by now the second passenger is out at x = -1.
		Game.Play("wait 1.7");
		Assert.Equal(-1, Host.Named("Man2(Clone)").transform.position.x);
		Game.Play("stay Stop2 Lifter1");
		// Stop2 is the last stop, and the level must complete within 2.9 s of reaching it.
		Game.AssertLevelCompletesAfter("wait 2.9");
		Assert.Equal(8, Object.FindObjectsOfType<Animation>().Length);
	}

	[Fact]
	public void PickupStopShowsTheChildrenOnTheSideCameraForFiveSeconds()
	{
		Game.Start(2);
		Game.Play("speed Lifter1 1", "stay Stop1 Lifter1", "wait 1.02");
		Assert.True(Game.Active("SideCam") && Controller.isBraking && Game.Get<Animation>("Kid").isPlaying);
		// The side camera is raised to depth 1 while gameplay UI is hidden, and no second
		// passenger appears at a pickup stop.
		Assert.Equal(1, Game.Get<Camera>("SideCam").depth);
		Assert.False(Game.Active("GameplayUI"));
		Assert.Null(Host.Named("Man2(Clone)"));
		// 1.02 + 4.9 = 5.92 s keeps the side camera on, and 0.2 s more ends it, bracketing the
		// five-second view.
		Game.Play("wait 4.9");
		Assert.True(Game.Active("SideCam"));
		Game.Play("wait 0.2");
		Assert.False(Game.Active("SideCam") || Controller.isBraking);
		Assert.Equal(-1, Game.Get<Camera>("SideCam").depth);
		Assert.True(Game.Active("GameplayUI"));
		Assert.True(Game.Get<Transform>("Kid").localPosition.z > 4);
	}

	[Fact]
	public void StopFiresOnceAtOrUnderSevenForwardReversingIncluded()
	{
		Game.Start(3);
		// 7.1 is just over the limit, so no braking follows.
		Game.Play("speed Lifter1 7.1", "stay Stop1 Lifter1", "wait 1");
		Assert.False(Controller.isBraking);
		// Reversing at -20 passes the at-or-under-seven check. The count proves STOP DONE is
		// logged once over the whole 3 s stay.
		Game.Play("speed Lifter1 -20", "wait 3");
		Assert.True(Controller.isBraking);
		Assert.Equal(1, Game.Count("STOP DONE"));
	}

	[Fact]
	public void GearsGasBrakeAndCameraSetTheController()
	{
		Game.Start(3);
		// Reverse sets gear -1 and moves the handle to y = -70.
		Game.Play("click UIController Gear_Reverse", "click UIController HitGasDown");
		Assert.Equal(-1, Controller.gearNo);
		Assert.Equal(-70, Game.Get<RectTransform>("GearHandle").localPosition.y);
		// Drive sets gear 0 with the handle at y = 70, and the first ChangeCamera moves CamPos to
		// 1.
		Game.Play("click UIController HitGasUp", "click UIController Gear_Drive", "click UIController isBrake true", "click UIController ChangeCamera");
		Assert.Equal(0, Controller.gearNo);
		Assert.Equal(1, Controller.isAccelerate);
		Assert.Equal(70, Game.Get<RectTransform>("GearHandle").localPosition.y);
		Assert.True(Controller.isBraking);
		Assert.Equal(1, Controller.CamPos);
		// Neutral and a second ChangeCamera bring isAccelerate + CamPos to 0.
		Game.Play("click UIController Gear_N", "click UIController ChangeCamera");
		Assert.Equal(0, Controller.isAccelerate + Controller.CamPos);
	}

	[Fact]
	public void LiftRaisesAndLowersIgnoringPressesMidClip()
	{
		Game.Start(3);
		// The second press lands mid-clip, so the button keeps its LiftUp texture and the clip
		// time stays at 1.99.
		Game.Play("click UIManager LiftUpBtnPressed", "wait 19.9", "click UIManager LiftUpBtnPressed");
		Assert.Equal("LiftUp", Game.Get<RawImage>("LiftUpBtn").texture.name);
		Assert.Equal(1.99f, Game.Get<Animation>("Lift")["Liftup"].time, 2);
		// After the clip ends a press lowers the lift, and the press 10 s later is ignored
		// mid-clip.
		Game.Play("wait 0.2", "click UIManager LiftUpBtnPressed", "wait 10", "click UIManager LiftUpBtnPressed");
		Assert.Equal("LiftDown", Game.Get<RawImage>("LiftUpBtn").texture.name);
		Assert.Equal(1, Game.Get<Animation>("Lift")["Liftup"].time, 2);
	}

	[Fact]
	public void PauseResumeRestartNextAndHome()
	{
		Game.Start(3);
		// Pausing stops time, shows the pause panel, hides gameplay UI and logs a Pause
		// interstitial.
		Game.Play("click UIManager PauseBtnPressed", "wait 1.02");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, Game.Get<Transform>("PausePanel").localScale.x);
		Assert.False(Game.Active("GameplayUI"));
		Assert.Contains("GssAdSdk: interstitial Pause", Game.Output);
		Game.Play("click UIManager ResumeBtnPressed", "wait 1.02");
		Assert.Equal(0, Game.Get<Transform>("PausePanel").localScale.x);
		Assert.True(Game.Active("GameplayUI"));
		// With CurrentLevel stored as 4, Restart reloads scene 3 a second time and restores
		// timeScale to 1.
		PlayerPrefs.SetInt("CurrentLevel", 4);
		Game.Play("click UIManager PauseBtnPressed", "click UIManager RestartBtnPressed", "wait 0.02");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(2, Game.Count("level 3 loaded"));
		Assert.True(Game.Active("NextBtn"));
		// The next level loads between 0.96 s and 1.02 s after the press, and the level number
		// becomes 5.
		Game.Play("click UIManager NextBtnPressed", "wait 0.96");
		Assert.Equal(2, Game.Count("level 3 loaded"));
		Game.Play("wait 0.06");
		Assert.Equal(5, Game.Get<GameManager>("GameManager").CurrentLevelNum);
		Assert.False(Game.Active("NextBtn"));
		Game.Play("click UIManager HomeBtnPressed", "wait 0.02");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void SuccessAndFailurePanelsOpenWithARewardedVideo()
	{
		// Each panel gets a fresh Game.Start, so the two checks do not share state.
		foreach (string panel in new[] { "Success", "Fail" })
		{
			Game.Start(3);
			Game.Play("click UIManager ShowLevel" + panel, "wait 1.02");
			Assert.Equal(1, Game.Get<Transform>("Level" + panel + "Panel").localScale.x);
			Assert.False(Game.Active("GameplayUI"));
			Assert.Contains("UnityAds: rewarded video", Game.Output);
		}
	}
}
