/*
 * Builds the scene once. Then, for each line read from standard input until it ends, it runs the
 * line as a command and prints a one-line summary of the player, creatures, droppings, camera and
 * cursor, with numbers in the invariant culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The engine's part: runs frames from typed input and prints what the player would see.
/// </summary>
public static class Program {

	static void Main () {
		GameObject player = CompyScene.Build();
		string line;
		while((line = Console.ReadLine()) != null)
		{
			Run(line);
			Console.WriteLine(Describe(player));
		}
	}

	public static void Run (string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		int frames = 1;
		// For "5 Fire1" five frames run with Fire1 held; with no leading number, one frame runs.
		if(words.Length > 0 && int.TryParse(words[0], out int count))
		{
			frames = count;
			words = words[1..];
		}
		// Input is reset per line, not per frame, so a line's names stay held through all its
		// frames, and GetKeyDown is true only in the first of them.
		Input.held.Clear();
		Input.axes.Clear();
		foreach(string word in words)
		{
			// Underscores stand for spaces, so Mouse_X=60 sets the axis "Mouse X" to 60; a word
			// without '=' is held as a button or key name.
			string[] axis = word.Replace('_', ' ').Split('=');
			if(axis.Length == 2)
				Input.axes[axis[0]] = float.Parse(axis[1], CultureInfo.InvariantCulture);
			else
				Input.held.Add(axis[0]);
		}
		for(int i = 0; i < frames; i++)
			Engine.Frame();
	}

	static string Describe (GameObject player) {
		PlayerStats stats = player.GetComponent<PlayerStats>();
		Animator anim = player.GetComponent<Animator>();
		return string.Join(" ", "time=" + F(Time.time), "state=" + anim.state, "idle=" + anim.parameters.GetValueOrDefault("Idle", 0),
			"bars=" + string.Join("/", new[] { stats.healthImage, stats.staminaImage, stats.hungerImage, stats.fullnessImage }.Select(i => F(i.fillAmount))),
			"speed=" + stats.speed.text, "damage=" + stats.damage.text,
			"position=" + V(player.transform.position), "scale=" + V(player.transform.localScale), "facing=" + V(player.transform.forward),
			"creatures=" + string.Join(";", GameObject.FindObjectsOfType<BasicAI>().Select(c => F(c.health))),
			"droppings=" + string.Join(";", GameObject.FindObjectsOfType<Poop>().Select(p => V(p.transform.localScale))),
			"camera=" + V(Camera.main.transform.position), "cursor=" + Cursor.lockState);
	}

	static string F (float f) {
		return f.ToString("0.###", CultureInfo.InvariantCulture);
	}

	static string V (Vector3 v) {
		return "(" + F(v.x) + "," + F(v.y) + "," + F(v.z) + ")";
	}
}
