using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the scenes as the host builds them, from cleared preferences, through the stand-in's driver.
public abstract class Play
{
	public static readonly TheoryData<int> Levels = new TheoryData<int> { 1, 2, 3, 4, 5 };
	readonly StringWriter log = new StringWriter();

	protected Play()
	{
		Scenes.Register();
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		AudioListener.pause = false;
		Driver.quit = false;
		Console.SetOut(log);
	}

	// The ending of a level's keys and game-over scene: none for level 1.
	protected static string Keys(int level)
	{
		return level == 1 ? "" : level.ToString();
	}

	protected static void Start(string scene)
	{
		Driver.Load(scene);
		Driver.Frames(1);
	}

	protected static void Click(string text)
	{
		Assert.True(Program.Click(text), "nothing drawn as " + text);
		Driver.Frames(2);
	}

	protected static void Wait(float seconds)
	{
		Driver.Frames((int)Math.Round(seconds * 60));
	}

	protected static bool Shows(string text)
	{
		return Driver.drawn.Any(d => d.text == text);
	}

	protected static int Count(string text)
	{
		return Driver.drawn.Count(d => d.text == text);
	}

	protected static string Timer()
	{
		return Driver.drawn.Single(d => Regex.IsMatch(d.text, @"^\d+:\d+:-?\d+$")).text;
	}

	protected static string Score()
	{
		return Driver.drawn.Single(d => d.text.StartsWith("Score : ")).text;
	}

	protected static List<GameObject> Shapes()
	{
		return Driver.objects.Where(o => o.GetComponent<Collider>() != null).ToList();
	}

	protected static List<GameObject> Named(string name)
	{
		return Driver.objects.Where(o => o.name == name).ToList();
	}

	// What was logged since the last call: Debug.Log, print and sounds.
	protected string Logged()
	{
		var text = log.ToString();
		log.GetStringBuilder().Clear();
		return text;
	}

	// Waits for a shape with the tag that a tap on its centre hits (the first at its spawn point), and taps it.
	protected static GameObject TapShape(string tag)
	{
		for (int i = 0; i < 6000; i++)
		{
			var shapes = Shapes();
			var shape = shapes.FirstOrDefault(s => s.tag == tag && shapes.First(o => o.transform.position.Equals(s.transform.position)) == s);
			if (shape != null)
			{
				Tap(shape);
				return shape;
			}
			Driver.Frames(1);
		}
		throw new Exception("no " + tag + " appeared");
	}

	protected static void Tap(GameObject shape)
	{
		var centre = Scenes.OnScreen(shape.transform.position);
		Driver.Tap(centre.x, centre.y);
		Driver.Frames(1);
	}
}
