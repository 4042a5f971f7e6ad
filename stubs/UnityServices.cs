// Stand-in for the Unity engine's static services (old 3.x/4.x API): saved preferences, the
// application and its levels, input, screen, time, random numbers and the log. The host sets
// input, screen and time; preferences are kept in memory.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> saved = new Dictionary<string, object>();

		public static string GetString(string key) { object v; return saved.TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static void SetString(string key, string value) { saved[key] = value; }
		public static int GetInt(string key) { object v; return saved.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static void SetInt(string key, int value) { saved[key] = value; }
		public static bool HasKey(string key) { return saved.ContainsKey(key); }
		public static void DeleteKey(string key) { saved.Remove(key); }
		public static void DeleteAll() { saved.Clear(); }
	}

	public enum RuntimePlatform { Android, IPhonePlayer, WindowsPlayer }

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		// The game is built for Android; the host may set another platform.
		public static RuntimePlatform platform = RuntimePlatform.Android;

		// The last address OpenURL was given; nothing is opened.
		public static string openedURL { get; internal set; }

		// The level changes at the end of the frame; the host builds the new level's objects.
		public static void LoadLevel(string name) { World.nextLevel = name; }
		public static void LoadLevelAsync(string levelName) { LoadLevel(levelName); }

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
			openedURL = url;
		}
	}

	public static class Input
	{
		public static Vector3 mousePosition, acceleration;
		internal static bool buttonDown;

		public static bool GetMouseButtonDown(int button) { return button == 0 && buttonDown; }
	}

	public static class Screen
	{
		public static int width = 960, height = 640;
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float fixedDeltaTime = 0.02f;
	}

	public static class Random
	{
		static readonly System.Random numbers = new System.Random();

		public static int Range(int min, int max) { return numbers.Next(min, max); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}
}
