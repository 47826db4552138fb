// Test helper: each test starts from an empty scene and builds the objects a scene would hold.
using System;
using UnityEngine;

public abstract class SceneTest
{
	protected SceneTest()
	{
		EngineHost.Reset();
		Firebase.Analytics.FirebaseAnalytics.LoggedEvents.Clear();
		RCC.MobileController = RCC_Settings.MobileController.TouchScreen;
	}

	protected static GameObject Obj(string name, bool active = true, GameObject parent = null)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform, false);
		go.SetActive(active);
		return go;
	}

	protected static T Add<T>(string name = null, GameObject parent = null) where T : Component, new()
	{
		return Obj(name ?? typeof(T).Name, true, parent).AddComponent<T>();
	}

	/// <summary>A collider on a new object with the given tag, as a vehicle part entering a trigger.</summary>
	protected static Collider Tagged(string tag)
	{
		var go = new GameObject(tag) { tag = tag };
		return go.AddComponent<BoxCollider>();
	}

	protected static void Enter(Component zone, string tag) { zone.SendMessage("OnTriggerEnter", Tagged(tag)); }
	protected static void Exit(Component zone, string tag) { zone.SendMessage("OnTriggerExit", Tagged(tag)); }

	protected static void Frames(int n = 1, float dt = 0.02f) { for (int i = 0; i < n; i++) EngineHost.Frame(dt); }
	protected static void Run(float seconds, float dt = 0.02f) { EngineHost.Run(seconds, dt); }
}
