// Stand-in for Unity's engine (UnityEngine): Application, Screen, SystemInfo, Time, Debug.
// persistentDataPath and the screen size are settable here (the host sets them).
using System;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXPlayer = 1,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11,
	}

	public enum ScreenOrientation
	{
		Portrait = 1,
	}

	public enum SystemLanguage
	{
		English = 10,
		Japanese = 22,
	}

	public static class Application
	{
		/// <summary>The folder the save files go to (the host sets it from --save).</summary>
		public static string persistentDataPath { get; set; }

		public static RuntimePlatform platform { get; } = RuntimePlatform.Android;

		public static bool isEditor { get { return false; } }

		public static string productName { get; } = "Game";

		/// <summary>No browser here: logs the address.</summary>
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }
	}

	public static class Screen
	{
		public static int width { get; set; }
		public static int height { get; set; }
		public static float dpi { get; } = 326f;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
	}

	public static class SystemInfo
	{
		public static string deviceModel { get { return "Stand-in Device"; } }
		public static string operatingSystem { get { return "Android OS 8.0.0 / API-26"; } }
	}

	public static class Time
	{
		public static float time { get { return (float)EngineLoop.time; } }
		public static float deltaTime { get { return EngineLoop.Step; } }
		internal static int frameCount { get { return EngineLoop.frame; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}
}
