using System.IO;
using ChartboostSDK;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's scenes and commands from a clean start, keeping what they print.</summary>
static class Game
{
	static StringWriter output;

	public static string Output { get { return output.ToString(); } }

	public static void Start(int scene)
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		if (Chartboost.hasInterstitial(CBLocation.Default))
			Chartboost.showInterstitial(CBLocation.Default);
		System.Console.SetOut(output = new StringWriter());
		Scenes.Install();
		Host.Load(scene);
	}

	public static void Play(params string[] lines)
	{
		foreach (string line in lines)
			Commands.Play(line);
	}

	public static T Get<T>(string name) where T : Component
	{
		return Host.Named(name).GetComponent<T>();
	}

	public static bool Active(string name)
	{
		return Host.Named(name).activeSelf;
	}

	/// <summary>The level is not complete after the wait, and is within 0.2 s more.</summary>
	public static void AssertLevelCompletesAfter(string wait)
	{
		Play(wait);
		Assert.DoesNotContain("UnityAds", Output);
		Play("wait 0.2");
		Assert.Contains("UnityAds: rewarded video", Output);
	}

	public static int Count(string text)
	{
		return Output.Split(text).Length - 1;
	}
}
