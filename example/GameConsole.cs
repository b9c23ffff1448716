/*
 * Start sets a 960 by 640 screen, registers the scenes and runs two frames, and must come before
 * Run. Run splits a line into words, and each command goes through Frames. For each frame, Frames
 * clears the static Input fields, lets the command's callback set them for that frame index, then
 * runs one engine frame. Once the game sets Engine.quit, the frames stop and Run returns false.
 */
using System;
using System.Globalization;
using UnityEngine;

// Does the engine's part: loads the first scene, runs frames of 1/30 s and turns typed commands
// into input. Points are given in the 480 x 320 layout the GUI is drawn in.
public static class GameConsole
{
	public static void Start()
	{
		Screen.width = 960;
		Screen.height = 640;
		SceneBuilder.Register();
		Application.LoadLevel(Scenes.MENU);
		// The first frame loads the menu at its end, and the second gives the menu its Start and
		// its first OnGUI.
		Frames(2, null);
	}

	// False once the game has quit or the command asks to.
	public static bool Run(string line)
	{
		string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		// A blank line runs no frame.
		if (words.Length == 0) return !Engine.quit;
		switch (words[0])
		{
		case "wait":
			// For example, 'wait 1' runs 30 frames.
			Frames(FrameCount(words[1]), null);
			break;
		case "click":
			// Without X and Y the mouse stays where the last click put it, since Frames never
			// clears mousePosition.
			Frames(1, frame => { MoveMouse(words); Input.mouseButtonDown = true; Input.fireButton = true; });
			break;
		case "hold":
			// The mouse is down only on the first frame, so a GUI button sees one click, while
			// Fire1 stays held on every frame.
			Frames(FrameCount(words[1]), frame => { Input.mouseButtonDown = frame == 0; Input.fireButton = true; });
			break;
		case "look":
			Frames(1, frame => { Input.mouseX = Number(words[1]); Input.mouseY = Number(words[2]); });
			break;
		case "key":
			Frames(1, frame => Input.escapeDown = words[1] == "Escape");
			break;
		case "touch":
			Touch(words);
			break;
		case "screen":
			PrintScreen();
			break;
		case "quit":
			return false;
		default:
			Console.WriteLine("unknown command: " + line);
			break;
		}
		return !Engine.quit;
	}

	static void Frames(int count, Action<int> input)
	{
		for (int frame = 0; frame < count && !Engine.quit; frame++)
		{
			Input.mouseButtonDown = Input.fireButton = Input.escapeDown = false;
			Input.mouseX = Input.mouseY = 0f;
			Input.touches = new Touch[0];
			if (input != null) input(frame);
			Engine.RunFrame();
		}
	}

	// A finger down at X, Y for S seconds, moving DX, DY pixels a frame when given.
	static void Touch(string[] words)
	{
		Vector2 position = ToPixels(Number(words[1]), Number(words[2]));
		Vector2 delta = words.Length > 5 ? new Vector2(Number(words[4]), Number(words[5])) : new Vector2(0, 0);
		// There are at least two frames, so each touch has a Began and an Ended phase.
		int count = Math.Max(2, FrameCount(words[3]));
		Frames(count, frame =>
		{
			// For 'touch 240 160 0.1 5 0' that is 3 frames: Began at (480, 320), Moved at (485,
			// 320), then Ended at (490, 320).
			TouchPhase phase = frame == 0 ? TouchPhase.Began : frame == count - 1 ? TouchPhase.Ended : words.Length > 5 ? TouchPhase.Moved : TouchPhase.Stationary;
			Vector2 moved = frame == 0 ? new Vector2(0, 0) : delta;
			position = new Vector2(position.x + moved.x, position.y + moved.y);
			Input.touches = new[] { new Touch { fingerId = 0, phase = phase, position = position, deltaPosition = moved } };
		});
	}

	static void PrintScreen()
	{
		Console.WriteLine("--- " + Application.loadedLevelName + ", " + Time.realtimeSinceStartup.ToString("0.00", CultureInfo.InvariantCulture) + " s ---");
		foreach (GUIDrawn drawn in GUI.drawn)
			Console.WriteLine("  " + drawn.kind + " \"" + drawn.text + "\" at " + drawn.rect + (drawn.kind == "Texture" ? " " + drawn.color : ""));
		Camera camera = Camera.main;
		if (camera == null) return;
		foreach (Renderer renderer in UnityEngine.Object.FindObjectsOfType(typeof(Renderer)))
		{
			Vector3 onScreen = camera.WorldToScreenPoint(renderer.transform.position);
			if (!renderer.enabled || onScreen.z <= 0 || onScreen.x < 0 || onScreen.x > Screen.width || onScreen.y < 0 || onScreen.y > Screen.height) continue;
			// Screen pixels from the bottom left go back to the layout from the top left, so (480,
			// 320) on screen prints as (240, 160).
			Console.WriteLine("  " + renderer.name + " at " + renderer.transform.position + ", on screen at " + new Vector2(onScreen.x * 480f / Screen.width, (Screen.height - onScreen.y) * 320f / Screen.height));
		}
		Console.WriteLine("  camera at " + camera.transform.position + " looking " + camera.transform.forward);
	}

	static void MoveMouse(string[] words)
	{
		if (words.Length > 2) Input.mousePosition = ToPixels(Number(words[1]), Number(words[2]));
	}

	static Vector2 ToPixels(float x, float y)
	{
		// With the 960 by 640 screen a layout point doubles and y flips: (240, 0), the top middle,
		// becomes (480, 640).
		return new Vector2(x * Screen.width / 480f, (320f - y) * Screen.height / 320f);
	}

	static int FrameCount(string seconds)
	{
		return (int)Math.Round(Number(seconds) / Engine.frameStep);
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}
}
