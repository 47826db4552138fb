/*
 * Plays through the level scene run by GameManagerzz. Level builds the scene from ad callers, a
 * manager whose UI fields are filled with fresh objects, and a completion dialog holding reward
 * texts and three stars. Each test then advances time and checks the timer text, the dialogs
 * shown, stars, saved cash, analytics events and the loaded scene. Rewind and Drive add a moving
 * truck so that the drop, rewind and save-me flow can be followed. Static flags on the manager,
 * the clear triggers and the rewind manager persist across tests, so the constructor resets them
 * first.
 */
using System.Collections.Generic;
using System.Linq;
using Firebase.Analytics;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelFlowTests : SceneTest
{
	GameManagerzz gm;
	AdsCallerManager ads;
	RectangleBannerAd_aa rect;
	VehicleDrop drop;

	/// <summary>
	/// xUnit builds a new instance per test, so this runs before every test and clears statics that
	/// a previous test may have left set.
	/// </summary>
	public LevelFlowTests()
	{
		RewindManager.Enabled = RewindManager.Freezed = RewindManager.RewindStarted = false;
		GameManagerzz.LevelClear = Level10Clear.LevelClear = VehicleDrop.VehicleDropBool = false;
	}

	// The level scene: ad callers, the manager with its UI objects (hidden; rate panel shown), the complete dialog.
	void Level(int index, float time = 100, int control = 0)
	{
		// The build index and ControlSelect are set before any component is added, so the first
		// frames read them.
		EngineHost.SetBuildIndex(index);
		PlayerPrefs.SetInt("ControlSelect", control);
		ads = Add<AdsCallerManager>();
		rect = Add<RectangleBannerAd_aa>();
		var go = Obj("GameManager");
		go.AddComponent<AudioSource>();
		gm = go.AddComponent<GameManagerzz>();
		gm.CarBustedtimer = time;
		gm.TimeShow = Add<Text>("Timer");
		// Every public GameObject field of the manager gets its own named object; only
		// Rate_Us_Panel starts active, and the rest stay hidden until the manager shows them.
		foreach (var f in typeof(GameManagerzz).GetFields().Where(f => f.FieldType == typeof(GameObject)))
			f.SetValue(gm, Obj(f.Name, f.Name == "Rate_Us_Panel"));
		// Reward texts and stars are children of the English complete dialog so that
		// GameObject.Find and Stars() locate them; stars start disabled, so only those the manager
		// enables are counted.
		foreach (var n in new[] { "RealReward", "BonusReward", "TotalReward" }) Add<Text>(n, gm.LevelCompleteDialogue_English);
		for (int i = 1; i <= 3; i++) Add<Image>("Star" + i, gm.LevelCompleteDialogue_English).enabled = false;
	}

	void Rewind(int bools = 0)
	{
		var rm = Add<RewindManager>();
		rm.EnabledThis = true;
		// Sizes the static MyRewindBool array; 0 means no bools are kept.
		rm.MyRewindBoolLength = bools;
		rm.RewUnits = new List<GameObject>();
		drop = Add<VehicleDrop>("Truck");
		drop.gameObject.AddComponent<RewindUnit>();
	}

	// The truck drives along x at 1 unit/s.
	void Drive(float seconds) { for (int i = 0; i < seconds / 0.05f; i++) { drop.transform.position = new Vector3(Time.time, 0, 0); Frames(1, 0.05f); } }

	int Stars() { return gm.LevelCompleteDialogue_English.GetComponentsInChildren<Image>().Count(s => s.enabled); }
	bool Failed() { return gm.LevelFailDialogue_English.activeSelf; }

	[Fact]
	public void LevelStartAndCountdown()
	{
		Level(5, 100, 3);
		// Two 0.5 s frames take 1 s off 100, shown as "99"; ControlSelect 3 maps to the Joystick
		// controller, and the start event uses the index minus one, so scene 5 logs
		// "start_Level_4".
		Frames(2, 0.5f);
		Assert.Equal("99", gm.TimeShow.text);
		Assert.Equal(RCC_Settings.MobileController.Joystick, RCC.MobileController);
		Assert.Contains("start_Level_4", FirebaseAnalytics.LoggedEvents);
		Assert.False(gm.CarTimer.activeSelf);
		// The driving controls appear about three seconds in; with control 3 the joystick is shown
		// and the steering and left-arrow buttons stay hidden.
		Run(2, 0.5f);
		Assert.True(gm.CarTimer.activeSelf && gm.PauseBtn.activeSelf && gm.Gas.activeSelf && gm.joyStick.activeSelf);
		Assert.False(gm.steering.activeSelf || gm.Left.activeSelf);
	}

	[Fact]
	public void LevelComplete()
	{
		Level(11, 150);
		var park = Add<Level10Clear>();
		park.ParkBtn = Obj("Park");
		// Ten seconds use up 10 of 150; entering the park trigger with the excavator tag shows the
		// park button, and clicking it clears the level.
		Run(10, 0.5f);
		Enter(park, "ExcuvatorTag");
		Assert.True(park.ParkBtn.activeSelf);
		park.LevelClearBtnClick();
		Frames(1, 0.5f);
		Assert.True(gm.BustedText.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevel11"));
		Run(2, 0.5f);
		Assert.False(gm.LevelCompleteDialogue_English.activeSelf);
		Frames(1, 0.5f); // 2.5 s after the clear: the timer stopped at the clear, 140 s left of 150
		Assert.True(gm.LevelCompleteDialogue_English.activeSelf && !gm.BustedText.activeSelf && rect.BannerShown);
		Assert.Equal("140", gm.TimeShow.text);
		// With 140 s left the rewards read 230 base, 60 bonus and 290 total, all three stars are
		// shown, and the total is saved to Cash.
		Assert.Equal(":230", GameObject.Find("RealReward").GetComponent<Text>().text);
		Assert.Equal(":60", GameObject.Find("BonusReward").GetComponent<Text>().text);
		Assert.Equal(":290", GameObject.Find("TotalReward").GetComponent<Text>().text);
		Assert.Equal(3, Stars());
		Assert.Equal(290, PlayerPrefs.GetInt("Cash"));
		Assert.Equal(1, Time.timeScale);
		// Time keeps running while the dialog appears and is stopped three seconds later.
		Run(3, 0.5f);
		Assert.Equal(0, Time.timeScale);
	}

	// StoneDropping reports the clear on every frame once its rocks are gone: the reward is paid once.
	[Fact]
	public void ClearReportedEveryFrame_PaysOnce()
	{
		Level(15, 150);
		PlayerPrefs.SetInt("Cash", 40);
		var d = Add<StoneDropping>();
		d.RockSet = Obj("RockSet");
		// Seven seconds cover the clear, the dialog delay and the stop of time; although the clear
		// is raised every frame, Cash grows by the total only once and "Clear_Level_14" is logged
		// once.
		Run(7, 0.5f);
		Assert.True(gm.LevelCompleteDialogue_English.activeSelf);
		Assert.Equal(0, Time.timeScale);
		int total = int.Parse(GameObject.Find("TotalReward").GetComponent<Text>().text.TrimStart(':'));
		Assert.Equal(40 + total, PlayerPrefs.GetInt("Cash"));
		Assert.Single(FirebaseAnalytics.LoggedEvents, "Clear_Level_14");
	}

	[Theory, InlineData(false), InlineData(true)]
	public void LevelFailed(bool damage)
	{
		Level(5, 10);
		// With damage, the Damage pref fails the level outright; without it, running out of time
		// first offers the reward-ad time dialog, and only No leads to failure.
		if (damage) { Frames(1); PlayerPrefs.SetInt("Damage", 1); }
		else
		{
			Run(10, 0.5f);
			Assert.True(gm.RewardAdTimeDialogue.activeSelf);
			Assert.False(Failed());
			gm.No_Click();
		}
		Frames(2);
		// Failure shows the fail dialog and banner, hides the driving controls and logs
		// "Fail_Level_4" exactly once.
		Assert.True(Failed() && rect.BannerShown);
		Assert.False(gm.Gas.activeSelf || gm.steering.activeSelf || gm.PauseBtn.activeSelf);
		Assert.Single(FirebaseAnalytics.LoggedEvents, "Fail_Level_4");
	}

	[Fact]
	public void RewardAdOffers()
	{
		Level(5, 10);
		Run(10, 0.5f);
		// Yes with no network leaves the level unfailed; with a network it closes the dialog and
		// the level fails with the timer at "0".
		EngineHost.SetReachability(NetworkReachability.NotReachable);
		gm.Yes_Click();
		Frames(3);
		Assert.False(Failed());
		EngineHost.SetReachability(NetworkReachability.ReachableViaLocalAreaNetwork);
		gm.Yes_Click();
		Frames(3);
		Assert.True(Failed());
		Assert.False(gm.RewardAdTimeDialogue.activeSelf);
		Assert.Equal("0", gm.TimeShow.text);
	}

	[Fact]
	public void PauseAndResume()
	{
		Level(5);
		// Pausing hides the driving UI and shows both banners at once, but timeScale drops to 0
		// only after a short delay, seen by 0.6 s.
		Run(2.1f);
		gm.PauseClick();
		Frames(1);
		Assert.True(gm.PauseDialogue_English.activeSelf && ads.BannerShown && rect.BannerShown);
		Assert.False(gm.PauseBtn.activeSelf || gm.CarTimer.activeSelf || gm.Gas.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Run(0.6f);
		Assert.Equal(0, Time.timeScale);
		// Resume restores timeScale 1 and the driving UI; with control 0 the steering wheel is the
		// control shown.
		gm.Resume();
		Frames(1);
		Assert.Equal(1, Time.timeScale);
		Assert.False(gm.PauseDialogue_English.activeSelf || ads.BannerShown || rect.BannerShown);
		Assert.True(gm.PauseBtn.activeSelf && gm.Gas.activeSelf && gm.steering.activeSelf);
	}

	[Theory, InlineData("Next", 6), InlineData("RestartLevel", 5), InlineData("MainMenu", 1)]
	public void NextRestartMainMenu(string button, int scene)
	{
		Level(5);
		Frames(1);
		// Buttons are called by name: Next loads index 6, RestartLevel reloads 5, and MainMenu
		// loads 1 only after a delay of up to 0.5 s; the manager is gone after each load.
		gm.SendMessage(button);
		Frames(1);
		if (button == "MainMenu") { Assert.Equal(5, EngineHost.BuildIndex); Run(0.5f); }
		Assert.Equal(scene, EngineHost.BuildIndex);
		Assert.True(gm == null);
	}

	[Fact]
	public void RewindAfterDrop()
	{
		Level(5, 1000);
		Rewind();
		// Drive moves the truck at one unit per second, so after 10 s it sits near x 10 when it
		// drops.
		Drive(10);
		Enter(drop, "DropCollider");
		Frames(1);
		Assert.True(gm.RewindClickBtn.activeSelf);
		gm.RewindBtnClick();
		Assert.False(gm.RewindClickBtn.activeSelf);
		// The rewind runs backwards at roughly real speed: x is between 7 and 9 after 2 s and
		// between 4 and 6 after 5.1 s.
		Run(2);
		Assert.InRange(drop.transform.position.x, 7f, 9f);
		Run(3.1f);
		Assert.InRange(drop.transform.position.x, 4f, 6f);
		// After 6.7 s the rewind has ended and the freeze is cleared, so the truck moves freely
		// again and the level is not failed.
		Run(1.6f);
		Assert.False(RewindManager.RewindStarted || RewindManager.Freezed);
		drop.transform.position = new Vector3(20, 0, 0);
		Frames(1);
		Assert.Equal(20, drop.transform.position.x);
		Assert.False(Failed());
	}

	// A rewind stopped early flattens the recorded bools too, so the next rewind restores no value
	// from before the first one.
	[Fact]
	public void RewindStoppedEarly_NextRewindKeepsNoStaleBool()
	{
		Level(5, 1000);
		Rewind(1);
		Drive(10);
		// The bool is true only during the eleventh second of driving and is false again at the
		// drop.
		RewindManager.MyRewindBool[0] = true;
		Drive(1);
		RewindManager.MyRewindBool[0] = false;
		Enter(drop, "DropCollider"); Frames(1);
		// The first rewind runs 1.6 s and a second click stops it early; the next drop and rewind
		// must not bring the true value back.
		gm.RewindBtnClick(); Run(1.6f);
		gm.RewindBtnClick(); Frames(1);
		Enter(drop, "DropCollider"); Frames(1);
		gm.RewindBtnClick(); Frames(1);
		Assert.True(RewindManager.RewindStarted);
		Assert.False(RewindManager.MyRewindBool[0]);
	}

	[Fact]
	public void RateUs()
	{
		Level(5);
		Frames(1);
		EngineHost.SetReachability(NetworkReachability.NotReachable);
		// Offline, Rate_Us only hides the panel and opens nothing; online, the first call saves
		// Rate_Ok and keeps the panel, and the second opens one URL and hides it.
		gm.Rate_Us();
		Assert.False(gm.Rate_Us_Panel.activeSelf);
		Assert.Empty(EngineHost.OpenedUrls);
		gm.Rate_Us_Panel.SetActive(true);
		EngineHost.SetReachability(NetworkReachability.ReachableViaLocalAreaNetwork);
		gm.Rate_Us();
		Assert.True(gm.Rate_Us_Panel.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("Rate_Ok"));
		gm.Rate_Us();
		Assert.Single(EngineHost.OpenedUrls);
		Assert.False(gm.Rate_Us_Panel.activeSelf);
	}

	[Fact]
	public void AppMinimisedAndBack()
	{
		Level(5);
		Frames(1);
		// An application pause stops time and resuming restarts it, unless the pause dialog is up,
		// in which case time stays stopped; the pause is logged as "ForceMinimize_Level_4".
		gm.SendMessage("OnApplicationPause", true);
		Assert.Equal(0, Time.timeScale);
		gm.SendMessage("OnApplicationPause", false);
		Assert.Equal(1, Time.timeScale);
		gm.PauseClick();
		Run(0.6f);
		gm.SendMessage("OnApplicationPause", true);
		gm.SendMessage("OnApplicationPause", false);
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("ForceMinimize_Level_4", FirebaseAnalytics.LoggedEvents);
	}

	// 150 s to start: 3 stars from 90 s left, 2 from 60 s (index 4 shows the dialog at once).
	[Theory, InlineData(60, 3), InlineData(90, 2), InlineData(90.5f, 1)]
	public void StarThresholds(float elapsed, int stars)
	{
		Level(4, 150);
		// Raising LevelClear directly ends the level after the given time: 60 s leaves 90 (3
		// stars), 90 s leaves 60 (2), and 90.5 s leaves 59.5 (1).
		Run(elapsed, 0.5f);
		GameManagerzz.LevelClear = true;
		Frames(1, 0.5f);
		Assert.True(gm.LevelCompleteDialogue_English.activeSelf);
		Assert.Equal(stars, Stars());
	}

	[Fact]
	public void NextSceneTable()
	{
		for (int i = 2; i <= 32; i++)
		{
			// Host state is reset for each index so every level starts fresh; scenes 2 to 31
			// advance by one and scene 32 returns to 1.
			EngineHost.Reset();
			Level(i);
			Frames(1);
			gm.Next();
			Frames(1);
			Assert.Equal(i == 32 ? 1 : i + 1, EngineHost.BuildIndex);
		}
	}

	[Fact]
	public void WatchedRewardAd_GivesThirtySecondsOnce()
	{
		Level(5, 10);
		Run(10, 0.5f);
		// Setting RewardWacthed while the time dialog is up grants 30 s: one 0.5 s frame later the
		// timer reads "29" and the dialog is gone.
		PlayerPrefs.SetInt("RewardWacthed", 1);
		Frames(1, 0.5f);
		Assert.False(gm.RewardAdTimeDialogue.activeSelf || Failed());
		Assert.Equal("29", gm.TimeShow.text);
		// When those 30 s run out, the dialog is not offered again and the level fails.
		Run(30, 0.5f);
		Assert.False(gm.RewardAdTimeDialogue.activeSelf);
		Assert.True(Failed());
	}

	[Fact]
	public void SaveMeTimeout_FailsLevel()
	{
		Level(5, 1000);
		Rewind();
		Drive(1);
		Enter(drop, "DropCollider");
		// After a drop the rewind button stays offered for between 4.4 and 4.6 s; if it is not
		// clicked, the level fails and the button is hidden.
		Run(4.4f);
		Assert.True(gm.RewindClickBtn.activeSelf);
		Assert.False(Failed());
		Run(0.2f);
		Assert.True(Failed());
		Assert.False(gm.RewindClickBtn.activeSelf);
	}

	[Fact]
	public void SecondDrop_OffersRewardDialog()
	{
		Level(5, 1000);
		Rewind();
		Drive(6);
		Enter(drop, "DropCollider");
		Frames(1);
		gm.RewindBtnClick();
		// After one rewind, a second drop shows the reward-ad dialog in place of the rewind
		// button; a watched ad swaps them back.
		Run(6.6f);
		Enter(drop, "DropCollider");
		Frames(1);
		Assert.True(gm.RewardAdDialogue.activeSelf);
		Assert.False(gm.RewindClickBtn.activeSelf);
		PlayerPrefs.SetInt("RewardWacthed", 1);
		Frames(1);
		Assert.False(gm.RewardAdDialogue.activeSelf);
		Assert.True(gm.RewindClickBtn.activeSelf);
	}
}
