// The start: a console player that does Unity's part. It builds the scenes, runs the engine
// stand-in's frames and takes one typed command a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Player
{
	public static void Main()
	{
		Scenes.Register();
		Engine.LoadScene(0);
		Engine.Frame();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Do(line);
	}

	public static void Do(string line)
	{
		string[] words = line.Trim().Split(' ');
		string rest = string.Join(" ", words.Skip(1));
		switch (words[0])
		{
			case "tap":
				if (!Gesture(rest, Vector3.zero, 0))
					return;
				break;
			case "drag":
				if (words.Length < 4 || !Gesture(string.Join(" ", words.Skip(1).Take(words.Length - 3)), new Vector3(Number(words[words.Length - 2]), Number(words[words.Length - 1]), 0), 5))
					return;
				break;
			case "key":
				Engine.keyDown = KeyCode.Escape;
				Engine.Frame();
				break;
			case "wait":
				for (float t = 0; t < Number(rest) - 0.001f; t += Time.deltaTime)
					Engine.Frame();
				return;
			case "pause":
				Engine.applicationPause = true;
				Engine.Frame();
				Engine.applicationPause = false;
				Engine.Frame();
				break;
			case "look":
				Look();
				return;
			case "quit":
				Engine.quit = true;
				return;
			default:
				Console.WriteLine("commands: tap [PATH], drag PATH DX DY, key escape, wait SECONDS, pause, look, quit");
				return;
		}
		// one more frame, so that a scene just loaded has started
		Engine.Frame();
	}

	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	// Presses on the object, moves by the offset over the given frames, and releases.
	static bool Gesture(string path, Vector3 move, int moveFrames)
	{
		if (!Aim(path))
			return false;
		Engine.mouseDown = true;
		Engine.Frame();
		Vector3 start = Engine.mousePosition;
		for (int i = 1; i <= moveFrames; i++)
		{
			Engine.mousePosition = start + move * ((float) i / moveFrames);
			Engine.Frame();
		}
		Engine.mouseUp = true;
		Engine.Frame();
		return true;
	}

	// Puts the mouse on an active object, or on the screen's centre.
	static bool Aim(string path)
	{
		GameObject target = path == "" ? null : GameObject.Find(path);
		if (path != "" && target == null)
		{
			Console.WriteLine("no active object " + path);
			return false;
		}
		Engine.mousePosition = target == null ? new Vector3(Screen.width / 2f, Screen.height / 2f, 0) : Camera.main.WorldToScreenPoint(target.transform.position);
		return true;
	}

	// The active objects as an indented tree, with each TextMesh's text and the camera's position.
	static void Look()
	{
		foreach (GameObject go in Engine.AllObjects())
		{
			if (!go.activeInHierarchy)
				continue;
			int depth = 0;
			for (Transform t = go.transform.parent; t != null; t = t.parent)
				depth++;
			TextMesh text = go.GetComponent<TextMesh>();
			string camera = go.GetComponent<Camera>() != null ? " at " + go.transform.position : "";
			Console.WriteLine(new string(' ', 2 * depth) + go.name + (text != null ? " \"" + text.text + "\"" : "") + camera);
		}
	}
}
