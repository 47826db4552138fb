/*
 * Stand-in for the game engine's static services (not the engine): time, input, application,
 * player prefs, logging and the rest that the scripts in src/ call. EngineHost sets their inputs.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float unscaledTime { get; internal set; }
	}

	public enum KeyCode { None, Mouse0, Mouse1, LeftShift, RightShift, Space, Escape, U, Y }

	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0f; }

		internal static void EndFrame() { down.Clear(); up.Clear(); }
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static NetworkReachability internetReachability { get; internal set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static int loadedLevel { get { return SceneManagement.SceneManager.buildIndex; } }
		public static void LoadLevel(int index) { World.sceneToLoad = index; }
		/// <summary>
		/// The URL is only recorded in EngineHost.OpenedUrls and nothing is opened.
		/// </summary>
		public static void OpenURL(string url) { EngineHost.OpenedUrls.Add(url); }
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1280;
		public static int height { get; internal set; } = 720;
	}

	public static class SystemInfo
	{
		public static int systemMemorySize { get; internal set; } = 4096;
	}

	public static class QualitySettings
	{
		public static int qualityLevel { get; private set; }
		public static void SetQualityLevel(int index) { qualityLevel = index; }
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { qualityLevel = index; }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in this dictionary for the run, whereas Unity's PlayerPrefs persist
		/// between runs.
		/// </summary>
		internal static readonly Dictionary<string, object> store = new Dictionary<string, object>();

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return store.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { store[key] = value; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return store.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetString(string key, string value) { store[key] = value; }
		public static void DeleteAll() { store.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
		public Transform transform { get { return collider?.transform; } }
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default;
			// Always reports no hit with an empty hitInfo; Unity casts the ray against the scene's
			// colliders.
			return false;
		}
	}

	public enum AndroidActivityIndicatorStyle { DontShow = -1, Large = 0, InversedLarge = 1, Small = 2, InversedSmall = 3 }

	public static class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
		public static void StartActivityIndicator() { }
		public static void StopActivityIndicator() { }
	}

	public static class GUI
	{
		public static int depth;
		public static void Label(Rect position, string text) { EngineHost.GuiLabels.Add(text); }
	}

	public static class AudioListener
	{
		public static bool pause;
		internal static float[] spectrum = new float[0];

		public static void GetSpectrumData(float[] samples, int channel, FFTWindow window)
		{
			// Samples come from the host-set spectrum array, zero-padded, with channel and window
			// ignored and any length accepted; Unity computes them from playing audio and needs a
			// power-of-two length from 64 to 8192.
			for (int i = 0; i < samples.Length; i++) samples[i] = i < spectrum.Length ? spectrum[i] : 0f;
		}
	}

	public enum FFTWindow { Rectangular, Triangle, Hamming, Hanning, Blackman, BlackmanHarris }

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex { get; internal set; }
	}

	public static class SceneManager
	{
		internal static int buildIndex;
		public static Scene GetActiveScene() { return new Scene { buildIndex = buildIndex }; }
	}
}

namespace UnityEngine.Analytics
{
	public enum AnalyticsResult { Ok }

	public static class Analytics
	{
		public static readonly List<string> Events = new List<string>();
		public static AnalyticsResult CustomEvent(string customEventName) { Events.Add(customEventName); return AnalyticsResult.Ok; }
		public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData) { return CustomEvent(customEventName); }
	}
}
