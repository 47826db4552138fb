/*
 * The start: plays the engine's part for one level. It builds the level the way its scene holds
 * it (GameManagerzz with its dialogs and texts, the ad callers, an excavator and a Level10Clear
 * park zone), runs frames, drives the excavator into the zone, clicks the park button and runs on
 * until the level-complete dialog shows. Then it prints what the player sees.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	const int Level10BuildIndex = 11;

	static GameObject Ui(string name, GameObject parent = null, bool active = true)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform, false);
		go.SetActive(active);
		return go;
	}

	static void Main()
	{
		EngineHost.Reset(Level10BuildIndex);
		PlayerPrefs.SetInt("Cash", 500);

		new GameObject("AdsCaller").AddComponent<AdsCallerManager>();
		new GameObject("RectangleBanner").AddComponent<RectangleBannerAd_aa>();

		var manager = new GameObject("GameManager");
		manager.AddComponent<AudioSource>();
		var game = manager.AddComponent<GameManagerzz>();
		game.CarBustedtimer = 120;
		game.RewindClickBtn = Ui("RewindBtn");
		game.RewardAdDialogue = Ui("RewardAdDialogue", null, false);
		game.RewardAdTimeDialogue = Ui("RewardAdTimeDialogue", null, false);
		game.BustedText = Ui("BustedText");
		game.PauseDialogue_English = Ui("PauseDialogue", null, false);
		game.LevelFailDialogue_English = Ui("LevelFailDialogue", null, false);
		game.PauseBtn = Ui("PauseBtn");
		game.Gas = Ui("Gas");
		game.Brake = Ui("Brake");
		game.Handbrake = Ui("Handbrake");
		game.Left = Ui("Left");
		game.Right = Ui("Right");
		game.steering = Ui("Steering");
		game.joyStick = Ui("JoyStick");
		game.CarTimer = Ui("CarTimer");
		game.TimeShow = Ui("TimeText", game.CarTimer).AddComponent<Text>();
		game.Rate_Us_Panel = Ui("RateUsPanel");

		var complete = Ui("LevelCompleteDialogue", null, false);
		game.LevelCompleteDialogue_English = complete;
		var texts = new[] { "RealReward", "BonusReward", "TotalReward" };
		foreach (string name in texts) Ui(name, complete).AddComponent<Text>();
		var stars = new Image[3];
		for (int i = 0; i < 3; i++)
		{
			stars[i] = Ui("Star" + (i + 1), complete).AddComponent<Image>();
			stars[i].enabled = false;
		}

		var excavator = new GameObject("Excavator") { tag = "ExcuvatorTag" };
		var excavatorCollider = excavator.AddComponent<BoxCollider>();
		var zone = new GameObject("ParkZone").AddComponent<Level10Clear>();
		zone.ParkBtn = Ui("ParkBtn");
		zone.transform.position = new Vector3(0, 0, 100);

		// The player drives toward the park zone at 5 m/s; the engine reports the trigger when
		// the excavator reaches the zone's 3 m box.
		bool inside = false;
		while (!zone.ParkBtn.activeSelf || !inside)
		{
			EngineHost.Frame(0.02f);
			excavator.transform.position = Vector3.MoveTowards(excavator.transform.position, zone.transform.position, 5f * 0.02f);
			if (!inside && Vector3.Distance(excavator.transform.position, zone.transform.position) < 3f)
			{
				inside = true;
				zone.SendMessage("OnTriggerEnter", excavatorCollider);
			}
		}
		Console.WriteLine("Park button shown after " + Time.time.ToString("F1") + " s, time left " + game.TimeShow.text);

		zone.LevelClearBtnClick();
		while (!complete.activeInHierarchy) EngineHost.Frame(0.02f);

		int starCount = Array.FindAll(stars, s => s.enabled).Length;
		Console.WriteLine("Level complete: time left " + game.TimeShow.text + " s, stars " + starCount);
		foreach (string name in texts)
			Console.WriteLine(name + " " + GameObject.Find(name).GetComponent<Text>().text);
		Console.WriteLine("Cash " + PlayerPrefs.GetInt("Cash") + ", UnlockedLevel" + Level10BuildIndex + " = " + PlayerPrefs.GetInt("UnlockedLevel" + Level10BuildIndex));
	}
}
