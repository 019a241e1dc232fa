// Stand-in for Unity's engine: UnityEngine.SceneManagement (scenes built by registered builders),
// UnityEngine.Analytics (logged), and the UnityEngine.Audio / .Assertions namespaces the scripts import.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode
	{
		Single = 0,
		Additive = 1,
	}

	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		internal static string activeName = "";

		/// <summary>Names the code that builds a scene, as the scene file would hold it (stand-in only).</summary>
		public static void RegisterScene(string name, Action build) { builders[name] = build; }

		public static Scene GetActiveScene() { return new Scene { name = activeName }; }

		public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }

		/// <summary>
		/// Single: destroys the old scene's objects, then builds the new one; Additive: builds it beside.
		/// Called during a frame, the load happens at the end of that frame.
		/// </summary>
		public static void LoadScene(string sceneName, LoadSceneMode mode)
		{
			if (!builders.TryGetValue(sceneName, out var build))
			{
				Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			EngineLoop.LoadScene(() =>
			{
				if (mode == LoadSceneMode.Single)
				{
					foreach (var root in EngineLoop.roots.ToArray()) EngineLoop.DestroyNow(root);
					EngineLoop.pendingDestroy.Clear();
					activeName = sceneName;
				}
				EngineLoop.Build(build);
			});
		}
	}
}

namespace UnityEngine.Analytics
{
	public enum AnalyticsResult
	{
		Ok = 0,
	}

	/// <summary>Nothing is sent: each event is logged.</summary>
	public static class Analytics
	{
		public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			Debug.Log("Analytics.CustomEvent: " + customEventName + " " + string.Join(", ", eventData.Select(p => p.Key + "=" + p.Value)));
			return AnalyticsResult.Ok;
		}

		public static AnalyticsResult Transaction(string productId, decimal amount, string currency)
		{
			Debug.Log("Analytics.Transaction: " + productId + " " + amount + " " + currency);
			return AnalyticsResult.Ok;
		}
	}
}

namespace UnityEngine.Audio
{
	public class AudioMixer : Object { }
}

namespace UnityEngine.Assertions
{
	public static class Assert { }
}
