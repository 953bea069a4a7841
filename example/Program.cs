/*
 * Reads lines from standard input until it ends and skips blank ones. For each line it prints the
 * error for a rejected command, or else the status after that command's frames. Run holds input
 * for a command's frames and then releases it; Status reads the camera, weapon, marks and enemy
 * back out.
 */
using System;
using System.Globalization;
using UnityEngine;

// The start: loads the scene, then runs frames for each command read from standard input.
public static class Program
{
	static void Main()
	{
		Level level = Level.Build();
		Console.WriteLine(level.Status());
		string line;
		while((line = Console.ReadLine()) != null)
		{
			if(line.Trim().Length > 0)
			{
				Console.WriteLine(level.Run(line) ?? level.Status());
			}
		}
	}
}

public partial class Level
{
	// Runs one command's frames; returns an error, with no frames run, for a line it does not take.
	public string Run(string line)
	{
		string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		int needed = words[0] == "look" ? 2 : words[0] == "scroll" ? 1 : 0;
		int frames = 1;
		// A line is the command, its numbers and an optional frame count. For example, 'wait 0'
		// parses frames as 0 and 'look 1' is one word short, so both end here.
		if(words.Length < needed + 1 || words.Length > needed + 2 || words.Length == needed + 2 && !int.TryParse(words[needed + 1], out frames) || frames < 1)
		{
			return "error: " + words[0] + (needed == 2 ? " DX DY" : needed == 1 ? " K" : "") + " [frames], frames a whole number above 0";
		}
		float[] numbers = new float[needed];
		for(int i = 0; i < needed; i++)
		{
			if(!float.TryParse(words[i + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out numbers[i]))
			{
				return "error: bad number " + words[i + 1];
			}
		}
		switch(words[0])
		{
		case "w": case "s":
			Input.SetAxis("Vertical", words[0] == "w" ? 1 : -1);
			break;
		case "a": case "d":
			Input.SetAxis("Horizontal", words[0] == "d" ? 1 : -1);
			break;
		case "look":
			Input.SetAxis("Mouse X", numbers[0]);
			Input.SetAxis("Mouse Y", numbers[1]);
			break;
		case "scroll":
			Input.SetAxis("Mouse ScrollWheel", numbers[0]);
			break;
		case "fire":
			// Down lasts only until the first frame ends, so fire 300 is one press held for 300
			// frames.
			Input.SetMouseButton(true);
			break;
		case "wait":
			break;
		default:
			return "error: unknown command " + words[0] + " (w s a d look scroll fire wait)";
		}
		for(int i = 0; i < frames; i++)
		{
			Engine.Step();
			// Scroll counts on the first frame only, while the other axes stay set through all
			// frames.
			Input.SetAxis("Mouse ScrollWheel", 0);
		}
		// Releasing all input means commands never combine: each line starts with no key or button
		// held.
		Input.Reset();
		return null;
	}

	public string Status()
	{
		Vector3 view = Camera.main.transform.rotation.eulerAngles;
		moveWeapon[] held = UnityEngine.Object.FindObjectsOfType<moveWeapon>();
		// Pitch arrives in 0..360, so a view tilted 10 degrees the other way, 350, prints as -10.
		return string.Format(CultureInfo.InvariantCulture, "t {0:F2} player {1} pitch {2:F1} yaw {3:F1} weapon {4} marks {5} | enemy {6} health {7} at {8} kinematic {9}",
			Time.timeSinceLevelLoad, player.transform.position, view.x > 180 ? view.x - 360 : view.x, view.y,
			held.Length > 0 ? held[0].gameObject.name : "none", handleWeapons.flowerList.Count,
			enemy.currentAIState, health.currentHealth, enemy.transform.position, enemy.gameObject.GetComponentInChildren<Rigidbody>().isKinematic);
	}
}
