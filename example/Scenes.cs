// The host's part of the scenes: the engine's scene files are not here, so this builds each scene
// with the objects, tags, components and inspector values that the scripts look up.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene in memory. Install hands Build to Host as its scene builder and registers two
/// prefabs, and Host.Load then calls Build with the scene index. Every scene gets a BtnTap sound
/// object; index 0 is the main menu, 1 the lifter selection, and any other index a level, of which
/// only 2 is a pickup level. A level creates the objects the scripts look up by name or tag and
/// fills the fields an inspector would set.
/// </summary>
public static class Scenes
{
	/// <summary>Registers the prefabs and lets LoadLevel build the scenes.</summary>
	public static void Install()
	{
		Host.SceneBuilder = Build;
		// RegisterPrefab takes the object out of the scene, so Find and the frame loop skip it; a
		// later Install replaces it under the same path.
		Host.RegisterPrefab("Man1", Clip(new GameObject("Man1", typeof(Animation)), "walk", 1));
		Host.RegisterPrefab("Man2", Clip(new GameObject("Man2", typeof(Animation)), "walk", 1));
	}

	public static void Build(int scene)
	{
		new GameObject("BtnTap", typeof(AudioSource));
		if (scene == 0)
			MainMenu();
		else if (scene == 1)
			LifterSelection();
		else
			Level(scene);
	}

	static void MainMenu()
	{
		MainMenu menu = new GameObject("MainMenu").AddComponent<MainMenu>();
		menu.SoundBtn = new GameObject("SoundBtn", typeof(RawImage));
		menu.SoundText = new[] { new Texture("SoundOff"), new Texture("SoundOn") };
	}

	static void LifterSelection()
	{
		LifterSelection selection = new GameObject("LifterSelection").AddComponent<LifterSelection>();
		selection.lifterPanel = new GameObject("LifterPanel");
		selection.rightBtn = new GameObject("RightBtn");
		// Hidden objects start inactive: GameObject.Find misses them, but Host.Named still finds
		// them.
		selection.leftBtn = Hidden("LeftBtn");
		selection.lockImage = Hidden("Lock");
		selection.unlockAll = Hidden("UnlockAll");
	}

	static void Level(int scene)
	{
		new GameObject("UnityAds", typeof(UnityAds));
		GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
		manager.PickupLevel = scene == 2;
		UIManager ui = new GameObject("UIManager").AddComponent<UIManager>();
		ui.GameplayUI = new GameObject("GameplayUI");
		ui.PausePanel = Panel("PausePanel");
		ui.LevelSuccessPanel = Panel("LevelSuccessPanel");
		Child(ui.LevelSuccessPanel, "NextBtn");
		Child(ui.LevelSuccessPanel, "HomeBtn");
		ui.LevelFailPanel = Panel("LevelFailPanel");
		ui.liftupbtn = new GameObject("LiftUpBtn", typeof(RawImage));
		ui.liftText = new[] { new Texture("LiftUp"), new Texture("LiftDown") };
		UIController controller = new GameObject("UIController").AddComponent<UIController>();
		controller.UI_GearHandle = new GameObject("GearHandle", typeof(RectTransform));
		// Lifter1 to Lifter3 match the name GameManager builds from the CurrentLifter preference,
		// which is 1 by default.
		for (int n = 1; n <= 3; n++)
		{
			GameObject lifter = Body("Lifter" + n, "Player");
			Clip(Child(lifter, "Lift", typeof(Animation)), "Liftup", 2);
			Child(lifter, "DoorRight").transform.localPosition = new Vector3(1, 0, 0);
			Child(lifter, "DoorLeft").transform.localPosition = new Vector3(-1, 0, 0);
		}
		Body("Van", "Vehicle");
		Body("Tanker", "Tanker");
		GameObject gauge = new GameObject("TankGauge", typeof(Image));
		// The gauge starts empty, while the stub Image defaults to full.
		gauge.GetComponent<Image>().fillAmount = 0;
		new GameObject("FillSlider", typeof(Slider));
		// Both houses share this one hidden drop slider, and the shop and the houses share the
		// gauge.
		GameObject drop = Hidden("DropSlider", typeof(Slider));
		MilkManager shop = new GameObject("MilkShop", typeof(Collider), typeof(Renderer)).AddComponent<MilkManager>();
		shop.MilkBottles_Required = 2;
		shop.TankFill_Slider = gauge;
		foreach (string name in new[] { "House1", "House2" })
		{
			MilkCustomer house = new GameObject(name, typeof(Collider), typeof(Renderer), typeof(ParticleEmitter)).AddComponent<MilkCustomer>();
			house.MilkDrop_Slider = drop;
			house.TankFill_Slider = gauge;
		}
		new GameObject("MilkBottleNum", typeof(Text));
		new GameObject("DropPoints_Num", typeof(Text));
		foreach (string name in new[] { "Stop1", "Stop2" })
		{
			GameObject stop = new GameObject(name, typeof(Collider), typeof(StopCollision));
			Clip(Child(stop, "Kid", typeof(Animation)), "walk", 1);
			Child(stop, "Campos").transform.localPosition = new Vector3(0, 2, -3);
		}
		// Only Stop1 gets the StopPoint tag, but both stops carry StopCollision, so both count
		// toward GameManager's total.
		Host.Named("Stop1").tag = "StopPoint";
		manager.SideCam = Hidden("SideCam", typeof(Camera));
		manager.SideCam.GetComponent<Camera>().depth = -1;
	}

	static GameObject Hidden(string name, params Type[] components)
	{
		GameObject go = new GameObject(name, components);
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// Parenting makes the child's activeInHierarchy follow the parent's and lets
	/// GetComponentsInChildren reach it.
	/// </summary>
	static GameObject Child(GameObject parent, string name, params Type[] components)
	{
		GameObject child = new GameObject(name, components);
		child.transform.parent = parent.transform;
		return child;
	}

	/// <summary>
	/// The object needs an Animation, or GetComponent gives null and AddClip throws.
	/// </summary>
	static GameObject Clip(GameObject go, string clip, float length)
	{
		go.GetComponent<Animation>().AddClip(clip, length);
		return go;
	}

	/// <summary>A panel that opens through a TweenScale from 0 to 1, not playing yet.</summary>
	static GameObject Panel(string name)
	{
		// Scale zero with the tween disabled keeps the panel closed until PlayForward grows it
		// toward TweenScale's default end of (1, 1, 1).
		GameObject panel = new GameObject(name);
		panel.transform.localScale = new Vector3(0, 0, 0);
		panel.AddComponent<TweenScale>().enabled = false;
		return panel;
	}

	static GameObject Body(string name, string tag)
	{
		// The Rigidbody serves the speed command, and the Collider lets trigger stays count this
		// body as touching.
		GameObject body = new GameObject(name, typeof(Rigidbody), typeof(Collider));
		body.tag = tag;
		return body;
	}
}
