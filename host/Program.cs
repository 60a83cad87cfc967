// The start: plays the game's scenes on the stand-in for the Unity engine, from commands typed one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		// Invariant culture makes float.TryParse of "tap" and "wait" arguments and the printed
		// numbers use a point for decimals on any machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Register();
		Driver.Load(args.Length > 0 ? args[0] : "logo");
		// One frame runs Start, Update and OnGUI, so Driver.drawn has the first screen before it
		// is listed.
		Driver.Frames(1);
		Show();
		string line;
		while (!Driver.quit && (line = Console.ReadLine()) != null)
		{
			// Splitting into at most two parts keeps the spaces inside the rest, so "click Player
			// name" can match a text with spaces.
			var words = line.Split(' ', 2);
			var rest = words.Length > 1 ? words[1] : "";
			// Two frames by default: input is used and cleared in the first, and a scene loaded at
			// that frame's end is only drawn in the second.
			int frames = 2;
			if (words[0] == "click")
			{
				if (!Click(rest))
				{
					Console.WriteLine("no button or field shows " + rest);
					continue;
				}
			}
			else if (words[0] == "tap" && rest.Split(' ') is [var a, var b] && float.TryParse(a, out float x) && float.TryParse(b, out float y))
				Driver.Tap(x, y);
			else if (words[0] == "type")
				Driver.Type(rest);
			else if (line == "key escape")
				Driver.Escape();
			else if (words[0] == "wait" && float.TryParse(rest, out float seconds))
				frames = Math.Max(1, (int)Math.Round(seconds * 60));
			else
			{
				Console.WriteLine("commands: click TEXT, tap X Y, type TEXT, key escape, wait SECONDS");
				continue;
			}
			Driver.Frames(frames);
			Show();
		}
	}

	// Taps the centre of the button or text field that the last frame drew with that text.
	public static bool Click(string text)
	{
		var item = Driver.drawn.FirstOrDefault(d => (d.kind == "button" || d.kind == "field") && d.text == text);
		if (item != null)
			Driver.Tap(item.rect.x + item.rect.width / 2, item.rect.y + item.rect.height / 2);
		return item != null;
	}

	/// <summary>
	/// The effects listed last time, so each effect clone is printed once, on the first listing
	/// after it appears; shapes have a Collider and are listed every time.
	/// </summary>
	static List<GameObject> shown = new List<GameObject>();

	static void Show()
	{
		Console.WriteLine("scene " + Driver.scene);
		foreach (var item in Driver.drawn)
			Console.WriteLine($"  {item.kind} \"{item.text}\" at {item.rect.x:0},{item.rect.y:0} size {item.rect.width:0}x{item.rect.height:0}");
		foreach (var shape in Driver.objects.Where(o => o.GetComponent<Collider>() != null))
		{
			var centre = Scenes.OnScreen(shape.transform.position);
			Console.WriteLine($"  shape {shape.name} tagged {shape.tag} at {centre.x:0},{centre.y:0}");
		}
		var effects = Driver.objects.Where(o => o.name.EndsWith("(Clone)") && o.GetComponent<Collider>() == null).ToList();
		foreach (var effect in effects.Except(shown))
		{
			var centre = Scenes.OnScreen(effect.transform.position);
			Console.WriteLine($"  effect {effect.name} at {centre.x:0},{centre.y:0}");
		}
		shown = effects;
		if (Driver.quit)
			Console.WriteLine("quit");
	}
}
