// Stand-in for the Unity engine: time, screen, input, application, log, saved preferences and sound, as far as the
// scripts in src/ use them. There is no sound device here: a sound that plays writes a line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		internal static double elapsed;

		public static float time => (float)elapsed;
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width = 540;
		public static int height = 960;
	}

	public enum KeyCode
	{
		Escape = 27,
	}

	public static class Input
	{
		internal static bool escape, tap;
		internal static string typed = "";

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKeyDown(KeyCode key) => key == KeyCode.Escape && escape;

		public static bool GetMouseButtonDown(int button) => button == 0 && tap;
	}

	public static class Application
	{
		public static void LoadLevel(string name)
		{
			Driver.load = name;
		}

		public static void Quit()
		{
			Driver.quit = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class AudioSource : Component
	{
		public void Play()
		{
			if (!AudioListener.pause)
				Console.WriteLine("sound " + gameObject.name);
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	// Kept in a JSON file, as a phone keeps them between starts: the file named by PLAYERPREFS_FILE, else
	// playerprefs.json beside the program.
	public static class PlayerPrefs
	{
		static readonly string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? Path.Combine(AppContext.BaseDirectory, "playerprefs.json");
		static readonly Dictionary<string, object> prefs = Read();

		static Dictionary<string, object> Read()
		{
			var read = new Dictionary<string, object>();
			if (File.Exists(path))
				foreach (var pair in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path)))
					read[pair.Key] = pair.Value.ValueKind == JsonValueKind.Number ? pair.Value.GetInt32() : pair.Value.GetString();
			return read;
		}

		static void Write()
		{
			File.WriteAllText(path, JsonSerializer.Serialize(prefs));
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return prefs.TryGetValue(key, out var value) && value is int stored ? stored : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			prefs[key] = value;
			Write();
		}

		public static string GetString(string key)
		{
			return prefs.TryGetValue(key, out var value) && value is string stored ? stored : "";
		}

		public static void SetString(string key, string value)
		{
			prefs[key] = value;
			Write();
		}

		public static bool HasKey(string key)
		{
			return prefs.ContainsKey(key);
		}

		public static void DeleteAll()
		{
			prefs.Clear();
			Write();
		}
	}
}
