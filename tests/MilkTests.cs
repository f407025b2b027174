/*
 * Exercises the milk delivery loop. A van loads bottles at the shop under a speed limit and drops
 * them at houses. A tanker's gauge fills at a house and drains at the shop. MilkManager counters,
 * HUD text, colliders and renderers are checked along the way. Shop and Gauge are looked up again
 * on every access.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MilkTests
{
	static MilkManager Shop { get { return Game.Get<MilkManager>("MilkShop"); } }
	static float Gauge { get { return Game.Get<Image>("TankGauge").fillAmount; } }

	[Fact]
	public void LoadingFillsABottleASecondKeepingProgressWhenLeaving()
	{
		Game.Start(3);
		// A stay of 1.02 s at speed 3.9 loads one bottle. Leaving hides the slider, and returning
		// adds a second bottle instead of restarting.
		Game.Play("speed Van 3.9", "stay MilkShop Van", "wait 1.02");
		Assert.Equal(1, Shop.MilkBottles_Current);
		Game.Play("leave MilkShop Van");
		Assert.False(Game.Active("FillSlider"));
		Game.Play("stay MilkShop Van", "wait 1");
		Assert.Equal(2, Shop.MilkBottles_Current);
		// Once two bottles are loaded, the shop's renderer and the fill slider are both off.
		Assert.False(Shop.renderer.enabled || Game.Active("FillSlider"));
	}

	[Fact]
	public void DeliveringTheLastBottleCompletesTheLevel()
	{
		Game.Start(3);
		// After loading for 2.1 s and dropping at House1 for 3.1 s, one bottle and one drop point
		// remain, and House1 is hidden.
		Game.Play("speed Van 1", "stay MilkShop Van", "wait 2.1", "leave MilkShop Van", "stay House1 Van", "wait 3.1", "leave House1 Van");
		Assert.Equal(1, Shop.DropPointsLeft);
		Assert.Equal(1, Shop.MilkBottles_Current);
		Assert.False(Game.Get<Renderer>("House1").enabled || Game.Active("DropSlider"));
		Game.Play("stay House2 Van", "wait 3.1");
		Game.AssertLevelCompletesAfter("wait 1.9");
	}

	[Fact]
	public void TankerFillsAtAHouseInTenSeconds()
	{
		Game.Start(3);
		// The shop collider is turned off here so the test can see the house fill turn it back on.
		Shop.collider.enabled = false;
		Game.Play("stay House1 Tanker", "wait 5");
		// Half full at 5 s and full by 10.1 s is roughly a tenth of the tank per second.
		Assert.Equal(0.5f, Gauge, 1);
		Game.Play("wait 5.1");
		Assert.Equal(1, Gauge);
		Assert.False(Game.Get<Collider>("House1").enabled);
		Assert.True(Shop.collider.enabled);
	}

	[Fact]
	public void TankerDrainsInSceneOneAndAnEmptyTankCompletesScenesTwoAndFour()
	{
		Game.Start(2);
		// Scene 1 drains the tank to 0 and closes the shop collider without a rewarded video. In
		// scenes 2 and 4 a 2.1 s stay logs one.
		Application.loadedLevel = 1;
		Game.Play("stay MilkShop Tanker", "wait 5");
		Assert.Equal(0.5f, Gauge, 1);
		Game.Play("wait 5.1", "wait 2.1");
		Assert.Equal(0, Gauge);
		Assert.False(Shop.collider.enabled);
		Assert.DoesNotContain("UnityAds", Game.Output);

		foreach (int scene in new[] { 2, 4 })
		{
			Game.Start(scene);
			Game.Play("stay MilkShop Tanker", "wait 2.1");
			Assert.Contains("UnityAds: rewarded video", Game.Output);
		}
	}

	[Fact]
	public void SceneThreeDrainsInThreeStagesEachCountedThreeSecondsLater()
	{
		Game.Start(3);
		// A full tank drains in stages of 1.0 → 0.7 → 0.3 → 0. Each stage closes the shop
		// collider, so the test reopens it before the next.
		Game.Play("stay House1 Tanker", "wait 10.1", "leave House1 Tanker", "stay MilkShop Tanker", "wait 5.1");
		Assert.Equal(0.7f, Gauge);
		Assert.False(Shop.collider.enabled);
		// The empty count is still 0 at 2.9 s after the first stage and is 1 by 6.1 s.
		Game.Play("wait 2.9");
		Assert.Equal(0, MilkManager.emptyCount);
		Game.Play("wait 0.2", "wait 3");
		Assert.Equal(1, MilkManager.emptyCount);
		Shop.collider.enabled = true;
		Game.Play("wait 2.5");
		Assert.Equal(0.5f, Gauge, 2);
		Game.Play("wait 2.6");
		Assert.Equal(0.3f, Gauge);
		Assert.False(Shop.collider.enabled);
		Game.Play("wait 3.1");
		Shop.collider.enabled = true;
		Game.Play("wait 5.1");
		Assert.Equal(0, Gauge);
		Assert.False(Shop.collider.enabled);
		Assert.DoesNotContain("UnityAds", Game.Output);
	}

	[Fact]
	public void HudShowsBottlesOnBoardAndDelivered()
	{
		Game.Start(3);
		// After one bottle the HUD shows 1 on board and 0 of 2 delivered.
		Game.Play("speed Van 1", "stay MilkShop Van", "wait 1.06");
		Assert.Equal("1", Game.Get<Text>("MilkBottleNum").text);
		Assert.Equal("0/2", Game.Get<Text>("DropPoints_Num").text);
	}

	[Fact]
	public void SpeedLimitsAtTheShopAndTheHouses()
	{
		Game.Start(3);
		// A house visit before any loading leaves DropPointsLeft at 0.
		Game.Play("speed Van 1", "stay House1 Van", "wait 3.1", "leave House1 Van");
		Assert.Equal(0, Shop.DropPointsLeft);
		// At speed 4 the shop rate stays 0 and nothing loads, but 3.9 loads both bottles.
		Game.Play("speed Van 4", "stay MilkShop Van", "wait 1.1");
		Assert.Equal(0, Shop.rate);
		// Speed 2 at the house delivers nothing, and 1.9 delivers one.
		Game.Play("speed Van 3.9", "wait 2.1", "leave MilkShop Van", "speed Van 2", "stay House1 Van", "wait 3.1");
		Assert.Equal(2, Shop.MilkBottles_Current);
		Game.Play("speed Van 1.9", "wait 3.1");
		Assert.Equal(1, Shop.DropPointsLeft);
	}
}
