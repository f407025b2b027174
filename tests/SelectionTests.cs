/*
 * Checks the vehicle selection carousel: its slide distance per press, the arrows, lock and
 * unlock-all controls shown at each end, selecting an unlocked vehicle versus a locked one, and
 * the unlock-all purchase. PanelX reads the carousel panel's local x each time it is used.
 */
using UnityEngine;
using Xunit;

public class SelectionTests
{
	static float PanelX { get { return Game.Get<Transform>("LifterPanel").localPosition.x; } }

	[Fact]
	public void CarouselSlidesOneVehicleAPressAndHidesTheEndArrows()
	{
		Game.Start(1);
		// The second press comes 0.1 s into the first slide, yet the panel ends one step over at
		// 5.82, so a press mid-slide adds no step.
		Game.Play("click LifterSelection RightBtnPressed", "wait 0.1", "click LifterSelection RightBtnPressed", "wait 0.42");
		Assert.Equal(5.82f, PanelX, 3);
		Assert.True(Game.Active("Lock") && Game.Active("UnlockAll") && Game.Active("LeftBtn") && Game.Active("RightBtn"));
		Game.Play("click LifterSelection RightBtnPressed", "wait 0.52");
		// Two steps give 2 × 5.82 = 11.64, the last vehicle, and the right arrow is hidden.
		Assert.Equal(11.64f, PanelX, 3);
		Assert.False(Game.Active("RightBtn"));
		Game.Play("click LifterSelection LeftButtonPressed", "wait 0.52", "click LifterSelection LeftButtonPressed", "wait 0.52");
		Assert.Equal(0, PanelX, 3);
		// Back at x = 0 the left arrow, lock and unlock-all are hidden and only the right arrow
		// shows.
		Assert.False(Game.Active("LeftBtn") || Game.Active("Lock") || Game.Active("UnlockAll"));
		Assert.True(Game.Active("RightBtn"));
	}

	[Fact]
	public void SelectSavesAnUnlockedVehicleAndLoadsTheLevel()
	{
		Game.Start(1);
		// The first vehicle is unlocked, so Select stores CurrentLifter 1 and loads scene 3.
		Game.Play("click LifterSelection SelectBtnPressed", "wait 0.02");
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentLifter"));
	}

	[Fact]
	public void LockedVehicleIsNotSelected()
	{
		Game.Start(1);
		// The second vehicle is locked, so the scene stays 1 and CurrentLifter stays 0, while a
		// Loading interstitial is still logged.
		Game.Play("click LifterSelection RightBtnPressed", "wait 0.52", "click LifterSelection SelectBtnPressed", "wait 0.1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(0, PlayerPrefs.GetInt("CurrentLifter"));
		Assert.Contains("GssAdSdk: interstitial Loading", Game.Output);
	}

	[Fact]
	public void UnlockAllStaysUnpaidUntilThePurchaseSucceeds()
	{
		Game.Start(1);
		// Pressing unlock-all alone logs not paid and changes nothing.
		Game.Play("click LifterSelection RightBtnPressed", "wait 0.52", "click LifterSelection UnlockAllBtnPressed", "wait 1");
		Assert.Contains("not paid", Game.Output);
		Assert.True(Game.Active("Lock"));
		Assert.Equal(0, PlayerPrefs.GetInt("Lifter2Unlock"));

		// Only the purchase callback unlocks the vehicles, setting all three unlock prefs to 1, so
		// their sum is 3. After that, Select takes Lifter2 as the bus.
		Game.Get<LifterSelection>("LifterSelection").PurchaseSuccessful("unlock");
		Assert.False(Game.Active("Lock") || Game.Active("UnlockAll"));
		Assert.Equal(3, PlayerPrefs.GetInt("Lifter1Unlock") + PlayerPrefs.GetInt("Lifter2Unlock") + PlayerPrefs.GetInt("Lifter3Unlock"));
		Game.Play("click LifterSelection SelectBtnPressed", "wait 0.02");
		Assert.Equal("Lifter2", Game.Get<GameManager>("GameManager").Bus.name);
	}
}
