/*
 * Reads commands from standard input until input ends or quit is typed, and turns each command
 * into engine calls, so the game advances only as far as the typed waits run frames. A tap is only
 * queued; it reaches the game in the next frame that a wait runs. Quitting sends OnApplicationQuit
 * to the components and saves PlayerPrefs.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part: loads the scene, then runs frames and input from typed commands.
/// </summary>
public static class Program {
	const float FRAME = 1f / 30;

	public static void Main () {
		Scene.Load();
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit") {
			string[] words = line.Trim().Split(' ');
			// Only an active object can be found, so press on a hidden or unknown name falls
			// through to the help message.
			GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
			Button button = target != null ? target.GetComponent<Button>() : null;
			float seconds;
			if (words[0] == "wait" && words.Length > 1 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
				// Waits are rounded to whole frames of 1/30 s: wait 0.1 runs 3 frames, and
				// anything under half a frame runs none.
				for (int i = 0; i < Math.Round(seconds / FRAME); i++) Engine.Frame(FRAME);
			} else if (words[0] == "tap") {
				Engine.Click();
			} else if (words[0] == "hit") {
				GameObject chest = GameObject.Find("Treasure");
				if (chest != null) chest.SendMessage("OnCollisionEnter2D", new Collision2D());
				else Console.WriteLine("The chest is gone.");
			} else if (words[0] == "press" && button != null) {
				button.onClick.Invoke();
			} else if (words[0] == "show") {
				Show();
			} else {
				Console.WriteLine("Not a command here: " + line + ". Commands: wait S, tap, hit, press NAME, show, quit.");
			}
		}
		Engine.Quit();
	}

	static void Show () {
		foreach (GameObject go in Engine.objects) {
			if (!go.activeSelf) continue;
			Text text = go.GetComponent<Text>();
			Image image = go.GetComponent<Image>();
			SpriteRenderer spriteRenderer = go.GetComponent<SpriteRenderer>();
			Sprite sprite = image != null ? image.sprite : spriteRenderer != null ? spriteRenderer.sprite : null;
			Console.WriteLine(go.name + (text != null ? " \"" + text.text + "\"" : "") + (sprite != null ? " [" + sprite.name + "]" : ""));
		}
		foreach (string label in GUI.labels) Console.WriteLine("GUI: " + label);
	}
}
