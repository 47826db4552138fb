/*
 * Stand-in for the game engine's player loop (not the engine): the host part that a scene or a
 * test uses to play the engine's role. It resets the world, runs frames and sets the inputs
 * that the engine would read from the device.
 */
using System.Collections.Generic;

namespace UnityEngine
{
	public static class EngineHost
	{
		public static readonly List<string> OpenedUrls = new List<string>();
		public static readonly List<string> GuiLabels = new List<string>();

		/// <summary>Empties the scene and puts every engine service back to its start state.</summary>
		public static void Reset(int buildIndex = 0)
		{
			World.Clear();
			Time.timeScale = 1f;
			Time.time = Time.deltaTime = Time.unscaledTime = Time.unscaledDeltaTime = 0f;
			Input.held.Clear(); Input.down.Clear(); Input.up.Clear(); Input.axes.Clear();
			PlayerPrefs.DeleteAll();
			OpenedUrls.Clear(); GuiLabels.Clear();
			Analytics.Analytics.Events.Clear();
			AudioListener.pause = false;
			AudioListener.spectrum = new float[0];
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			SystemInfo.systemMemorySize = 4096;
			Screen.width = 1280; Screen.height = 720;
			QualitySettings.SetQualityLevel(0);
			Random.rng = new System.Random(1);
			SceneManagement.SceneManager.buildIndex = buildIndex;
		}

		/// <summary>Runs one frame of deltaTime seconds (unscaled; Time.timeScale scales it).</summary>
		public static void Frame(float deltaTime = 0.02f)
		{
			Time.unscaledDeltaTime = deltaTime;
			Time.unscaledTime += deltaTime;
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			GuiLabels.Clear();
			World.Frame();
		}

		/// <summary>Runs frames of deltaTime until the given unscaled seconds have passed.</summary>
		public static void Run(float seconds, float deltaTime = 0.02f)
		{
			for (float t = 0f; t < seconds - 1e-4f; t += deltaTime) Frame(deltaTime);
		}

		public static void SetBuildIndex(int index) { SceneManagement.SceneManager.buildIndex = index; }
		public static int BuildIndex { get { return SceneManagement.SceneManager.buildIndex; } }

		public static void SetKey(KeyCode key, bool pressed)
		{
			if (pressed && Input.held.Add(key)) Input.down.Add(key);
			if (!pressed && Input.held.Remove(key)) Input.up.Add(key);
		}
		public static void SetAxis(string axisName, float value) { Input.axes[axisName] = value; }
		public static void SetReachability(NetworkReachability value) { Application.internetReachability = value; }
		public static void SetMemory(int megabytes) { SystemInfo.systemMemorySize = megabytes; }
		public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }
		public static void SetSpectrum(float[] spectrum) { AudioListener.spectrum = spectrum; }
	}
}
