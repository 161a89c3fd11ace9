using System;
using System.IO;
using Heyzap;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the player at the main menu with nothing stored, as a new install.</summary>
static class Game
{
	public static StringWriter Start()
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1f;
		AudioListener.volume = 1f;
		AudioListener.pause = false;
		HZIncentivizedAd.testAdsAvailable = false;
		Billing.testPaid = false;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		Player.Start();
		return output;
	}

	public static void Run(params string[] commands)
	{
		foreach (string command in commands)
			Player.Run(command);
	}

	/// <summary>From the menu: mission mode 1, the level, Continue, loading, into GamePlay.</summary>
	public static void Play(int level)
	{
		Run("click Mode1Btn", "click Level" + level + "Btn", "click ContinueBtn", "wait 4", "click LoadingContinueBtn", "wait 0.2");
	}

	public static int Count(string name, string parent)
	{
		int count = 0;
		foreach (GameObject child in Engine.Children(Find(parent)))
			count += child.name == name ? 1 : 0;
		return count;
	}

	public static GameObject Find(string name) { return GameObject.Find(name); }
	public static string Text(string name) { return Find(name).GetComponent<Text>().text; }
	public static bool Interactable(string name) { return Find(name).GetComponent<Button>().interactable; }
}
