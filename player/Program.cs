/*
 * Runs the game as a console program: Main calls Start, which registers the two scene builders
 * once and loads the main menu, then hands each input line to Run until Application.Quit raises
 * isQuitting or input ends. Run acts on the objects a command names and then steps one frame, so
 * every command except quit advances the game by Frame seconds.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: loads the main menu, then takes a user's taps as typed commands, each
/// followed by one frame. The tests drive the game through the same calls.
/// </summary>
public static class Player
{
	public const float Frame = 1f / 30f;

	static bool scenesAdded;

	public static void Start()
	{
		// Start can run again; this guard keeps each scene from being registered twice.
		if (!scenesAdded) {
			scenesAdded = true;
			Engine.AddScene("MainMenu", Scenes.MainMenu);
			Engine.AddScene("GamePlay", Scenes.GamePlay);
		}
		Application.isQuitting = false;
		Application.LoadLevel("MainMenu");
		Engine.Step(Frame);
	}

	public static void Run(string line)
	{
		// Splitting at most once keeps the rest of the line, spaces included, as the name; a bare
		// command gives an empty name.
		string[] words = line.Trim().Split(' ', 2);
		string name = words.Length > 1 ? words[1] : "";
		switch (words[0]) {
		case "click":
			GameObject target = Find(name);
			Button button = target == null ? null : target.GetComponent<Button>();
			if (target != null && button == null)
				Console.WriteLine(name + " is no button");
			else if (button != null && !button.interactable)
				Console.WriteLine(name + " is not interactable");
			else if (button != null)
				button.Click();
			break;
		case "enter":
		case "exit":
		case "hit":
			GameObject car = Find("Player");
			GameObject other = Find(name);
			if (car == null || other == null)
				break;
			if (words[0] == "hit")
				car.SendMessage("OnCollisionEnter", new Collision { gameObject = other });
			else
				car.SendMessage(words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", other.GetComponent<Collider>());
			break;
		case "wait":
			// Counts from 1 because the step after the switch adds one more frame: wait 1 rounds 1
			// / Frame to 30, steps 29 times here and once below. A number that fails to parse
			// throws, and Main reports it.
			for (int i = 1; i < Math.Round(float.Parse(name, CultureInfo.InvariantCulture) / Frame); i++)
				Engine.Step(Frame);
			break;
		case "show":
			foreach (GameObject root in Engine.Roots)
				Show(root, 0);
			break;
		case "quit":
			Application.Quit();
			// Returns before the frame step, so quitting runs no further frame.
			return;
		default:
			Console.WriteLine("Commands: click NAME, enter NAME, exit NAME, hit NAME, wait SECONDS, show, quit");
			break;
		}
		Engine.Step(Frame);
	}

	static GameObject Find(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null)
			Console.WriteLine("No active object " + name);
		return go;
	}

	static void Show(GameObject go, int depth)
	{
		// An inactive object is left out together with its whole subtree.
		if (!go.activeSelf)
			return;
		string line = new string(' ', 2 * depth) + go.name;
		Text text = go.GetComponent<Text>();
		Image image = go.GetComponent<Image>();
		Button button = go.GetComponent<Button>();
		AudioSource audio = go.GetComponent<AudioSource>();
		TweenPosition tween = go.GetComponent<TweenPosition>();
		if (text != null)
			line += " \"" + text.text.Replace("\n", " ") + "\"";
		if (image != null)
			line += " fill " + image.fillAmount.ToString("0.00");
		if (button != null && !button.interactable)
			line += " (not interactable)";
		if (audio != null && audio.clip != null)
			line += " [" + (audio.isPlaying ? "playing " : "") + audio.clip.name + "]";
		if (tween != null)
			line += " at " + go.transform.localPosition;
		Console.WriteLine(line);
		foreach (GameObject child in Engine.Children(go))
			Show(child, depth + 1);
	}

	static void Main()
	{
		Start();
		string line;
		while (!Application.isQuitting && (line = Console.ReadLine()) != null) {
			Console.WriteLine("> " + line);
			try {
				Run(line);
			} catch (Exception e) {
				Console.WriteLine("Error: " + e);
			}
		}
		// When input ends first, Quit still gives behaviours their OnApplicationQuit.
		if (!Application.isQuitting)
			Application.Quit();
	}
}
