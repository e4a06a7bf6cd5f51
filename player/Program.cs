// The start: plays the game's scenes with typed commands in place of the Unity player's taps.
using System;
using System.Text;

using UnityEngine;

public static class Program
{

	/// <summary>
	/// Runs once before Main or any Run, including the tests' direct calls, so Player.scenes is
	/// filled before the load command checks it.
	/// </summary>
	static Program()
	{
		Scenes.Register();
	}

	public static void Main()
	{
		// Starts at the Load scene, as the player would, and prints its first screen.
		Console.Write(Run("load Load"));
		string line;
		// Ends when Application.Quit sets the quit flag or the input runs out.
		while (!Player.quit && (line = Console.ReadLine()) != null)
		{
			Console.Write(Run(line));
		}
	}

	// Plays one command and tells what the screen shows after it.
	public static string Run(string command)
	{
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float x;
		float y;
		if (words.Length == 3 && words[0] == "click" && float.TryParse(words[1], out x) && float.TryParse(words[2], out y))
		{
			Input.mousePosition = new Vector3 { x = x, y = y };
			// The tap is set before the frame so that GUI.Button and GetMouseButtonDown see it in
			// that one frame; Frame clears it. OnClick reaches a hit collider's object before that
			// frame's Update.
			Player.tap = true;
			RaycastHit hit;
			if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 1000f))
			{
				hit.collider.gameObject.SendMessage("OnClick");
			}
			Player.Frame();
		}
		else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], out x))
		{
			// Each frame adds 0.02 s, so "wait 0.6" plays about 30 frames.
			float end = Time.time + x;
			while (Time.time < end)
			{
				Player.Frame();
			}
		}
		else if (words.Length == 2 && words[0] == "load" && Player.scenes.ContainsKey(words[1]))
		{
			// LoadLevel only marks the scene as pending, and the Frame after it swaps the objects
			// in.
			Application.LoadLevel(words[1]);
			Player.Frame();
		}
		else
		{
			// Anything else plays no frame, so the game's time stands still.
			return "commands: click X Y, wait SECONDS, load SCENE\n";
		}
		// The screen lists each object's collider rect and text, then what the last frame's OnGUI
		// drew.
		StringBuilder screen = new StringBuilder("scene " + Application.loadedLevelName + "\n");
		foreach (GameObject o in Player.objects)
		{
			Collider collider = o.GetComponent<Collider>();
			TextMesh textMesh = o.GetComponent<TextMesh>();
			if (collider != null)
			{
				screen.Append(o.name + " [" + collider.rect + "]\n");
			}
			if (textMesh != null)
			{
				screen.Append(o.name + ": " + textMesh.text + "\n");
			}
		}
		foreach (string drawn in GUI.drawn)
		{
			screen.Append(drawn + "\n");
		}
		return screen.ToString();
	}

}
