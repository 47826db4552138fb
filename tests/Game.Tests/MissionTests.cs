/*
 * Tests the first batch of mission scripts: parking zones from two data tables, vehicle-switch
 * chains, scoop and dump loads, truck sand dumping and the crawler blade. Fill builds scenes by
 * reflection, and Zone creates a script by Type at a chosen build index and then advances frames.
 * The table rows give the zone type, trigger tag, button field, click method and build index, and
 * the theories look up fields and methods by those names. Shared statics such as
 * GameManagerzz.LevelClear are reset inside the tests that check them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MissionTests : SceneTest
{
	/// <summary>
	/// Distinct positions, so each switch shows which stored spot an object was moved to.
	/// </summary>
	static readonly Vector3 P1 = new Vector3(1, 0, 0), P2 = new Vector3(2, 0, 0), P3 = new Vector3(0, 1, 0);

	// A scene object with every empty public object field wired to a fresh object of its type.
	static T Wire<T>() where T : Component, new() { return (T)Fill(Add<T>(), 0); }
	/// <summary>
	/// Unlike Scene in the other test class, this also creates game-script components. At depth 0
	/// every empty GameObject, Transform or Component field is filled; each created component is
	/// filled again at depth 1, where only GameObject and Transform fields are made, so nesting
	/// stops after one level even for types that refer to each other.
	/// </summary>
	static Component Fill(Component c, int depth)
	{
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (f.GetValue(c) != null) continue;
			if (f.FieldType == typeof(GameObject)) f.SetValue(c, Obj(f.Name));
			else if (f.FieldType == typeof(Transform)) f.SetValue(c, Obj(f.Name).transform);
			else if (typeof(Component).IsAssignableFrom(f.FieldType) && depth == 0) f.SetValue(c, Fill(Obj(f.Name).AddComponent(f.FieldType), 1));
		}
		return c;
	}
	/// <summary>
	/// Field and method names come from the data rows; a name the type lacks gives null here and
	/// the test fails with an exception.
	/// </summary>
	static object Get(object o, string field) { return o.GetType().GetField(field).GetValue(o); }
	static void Call(object o, string method) { o.GetType().GetMethod(method).Invoke(o, null); }
	static bool On(GameObject g) { return g.activeSelf; }

	/// <summary>
	/// Columns: zone type, tag that triggers it, button field, click method, build index. A null
	/// button and click means the zone clears as soon as the tag enters; RescueLevel1Clear appears
	/// twice, reacting to the trailer at index 5 and the container rig at index 3.
	/// </summary>
	public static IEnumerable<object[]> ParkZones = new[]
	{
		new object[] { typeof(Level3Clear), "PlayerTruckTrailer", "LevelCompleteBtn", "LevelCompleteClick", 5 },
		new object[] { typeof(Level4Clear), "CatterpillarTag", "SandDropBtn", "LevelClearBtnClick", 5 },
		new object[] { typeof(Level5Clear), "PlayerTruckTrailer", "SandDropBtn", "LevelClearBtnClick", 5 },
		new object[] { typeof(Level6Clear), "ExcuvatorTag", "ExcuvatorParkBtn", "LevelClearBtnClick", 5 },
		new object[] { typeof(Level7Clear), "CatterpillarTag", "ParkBtn", "LevelClearBtnClick", 5 },
		new object[] { typeof(Level8Clear), "PlayerTruckTrailer", "ParkBtn", "LevelClearBtnClick", 5 },
		new object[] { typeof(Level9Clear), "ExcuvatorTag", "ParkBtn", "LevelClearBtnClick", 5 },
		new object[] { typeof(Level10Clear), "ExcuvatorTag", "ParkBtn", "LevelClearBtnClick", 5 },
		new object[] { typeof(Level11Clear), "PlayerTruckTrailer", "ParkBtn", "LevelClearBtnClick", 5 },
		new object[] { typeof(Level12Clear), "ExcuvatorTag", "LevelClearBtn", "LevelClearBtnClick", 5 },
		new object[] { typeof(Level13Clear), "CatterpillarTag", "ParkBtn", "LevelClearBtnClick", 5 },
		new object[] { typeof(Level14Clear), "PlayerTruckTrailer", "ParkBtn", "LevelClearBtnClick", 5 },
		new object[] { typeof(Level15Clear), "ExcuvatorTag", "ExcuvatorParkBtn", "LevelClearBtnClick", 5 },
		new object[] { typeof(Level16Clear), "ExcuvatorTag", "ExcuvatorParkBtn", "LevelClearBtnClick", 5 },
		new object[] { typeof(Level17Clear), "PlayerTruckTrailer", "LevelCompleteBtn", "LevelCompleteClick", 5 },
		new object[] { typeof(Level18Clear), "CatterpillarTag", "LevelCompleteBtn", "LevelCompleteClick", 5 },
		new object[] { typeof(Level19Clear), "ExcuvatorTag", "ExcuvatorParkBtn", "LevelClearBtnClick", 5 },
		new object[] { typeof(RescueLevel1Clear), "PlayerTruckTrailer", null, null, 5 },
		new object[] { typeof(RescueLevel1Clear), "ExcuvatorContainerTag", null, null, 3 },
	};
	/// <summary>
	/// Drops the click column (r[3]) so each row is type, tag, button and index, then adds zones
	/// that only show a button.
	/// </summary>
	public static IEnumerable<object[]> ButtonZones = ParkZones.Select(r => new[] { r[0], r[1], r[2], r[4] }).Concat(new[]
	{
		new object[] { typeof(RescueLevel2Destination), "PlayerTruckTrailer", "ExcavatorChangeBtn", 5 },
		new object[] { typeof(RescueLevel2ChangetoCatterpillar), "ExcuvatorTag", "CatterpillarChangeBtn", 5 },
		new object[] { typeof(RescueLevel2ChangeToContainer), "ExcuvatorContainerTag", "ExcavatorChangeBtn", 3 },
		new object[] { typeof(RescueLevel2DestinationConatinerPicker), "PlayerTruckTrailer", "ExcavatorChangeBtn", 3 },
		new object[] { typeof(RescueLevel2DestinationChangetoConatinerPick), "ExcuvatorContainerTag", "ExcavatorChangeBtn", 3 },
		new object[] { typeof(RescueLevel2DestinationConatinerDroper), "ExcuvatorContainerTag", "ExcavatorChangeBtn", 3 },
		new object[] { typeof(RescueLevel2LevelClear), "CatterpillarTag", "LevelClearBtn", 5 },
		new object[] { typeof(ExcavatorCarPicker), "ExcuvatorTag", "okBtn", 5 },
		new object[] { typeof(ExcavatorCarDroper), "ExcuvatorTag", "okBtn", 5 },
		new object[] { typeof(CarDropTrigger), "SandDropObj", "DropBtn", 5 },
		new object[] { typeof(ControlChnageExcuvatorCarToSandPick), "ExcuvatorTag", "SandPickBtn", 5 },
		new object[] { typeof(SandDropsOnHolePoint1), "ExcuvatorTag", "SandDropBtn", 5 },
		new object[] { typeof(SandDropsOnHolePoint2), "ExcuvatorTag", "SandDropBtn", 5 },
		new object[] { typeof(SandDropsOnHolePoint3), "ExcuvatorTag", "SandDropBtn", 5 },
		new object[] { typeof(SandDropScript), "PlayerTruckTrailer", "SandDropBtn", 5 },
	});

	static Component Zone(Type type, int index)
	{
		EngineHost.SetBuildIndex(index);
		var zone = Fill(Obj(type.Name).AddComponent(type), 0);
		Frames();
		return zone;
	}

	[Theory, MemberData(nameof(ParkZones))]
	public void ParkToClear(Type type, string tag, string button, string click, int index)
	{
		var gm = Wire<GameManagerzz>();
		gm.CarBustedtimer = 100;
		var zone = Zone(type, index);
		// Rows without a button skip the button checks and just enter the zone.
		var btn = (GameObject)(button == null ? null : Get(zone, button));
		if (btn != null)
		{
			Assert.False(On(btn));
			Enter(zone, tag); Assert.True(On(btn));
			Exit(zone, tag); Assert.False(On(btn));
			// Entering shows the button, leaving hides it, and clicking after re-entry completes
			// the level and hides it again.
			Enter(zone, tag); Call(zone, click);
			Assert.False(On(btn));
		}
		else Enter(zone, tag);
		Frames();
		Assert.True(On(gm.BustedText));
		// The unlock key is built from the build index, so row index 5 writes UnlockedLevel5 = 1.
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevel" + index));
		// Zones with a button are expected to deactivate their own object after the click.
		if (btn != null) Assert.False(zone.gameObject.activeInHierarchy);
	}

	[Theory, MemberData(nameof(ButtonZones))]
	public void WrongTagShowsNoButton(Type type, string tag, string button, int index)
	{
		var zone = Zone(type, index);
		// Every other tag is sent. For the button-less RescueLevel1Clear rows the trailer tag is
		// never sent either, so the index-3 row also withholds it.
		foreach (string other in new[] { "PlayerTruckTrailer", "ExcuvatorTag", "CatterpillarTag", "ExcuvatorContainerTag", "SandDropObj", "Untagged" })
			if (other != tag && !(button == null && other == "PlayerTruckTrailer")) Enter(zone, other);
		// Without a button, the only visible result is the static clear flag, which must stay
		// false.
		if (button != null) Assert.False(On((GameObject)Get(zone, button)));
		else Assert.False(RescueLevel1Clear.LevelClear);
	}

	[Fact]
	public void SwitchTruckExcavatorCrawler()
	{
		EngineHost.SetBuildIndex(5);
		var cams = Add<RCCCamManager>();
		var d = Wire<RescueLevel2Destination>();
		var c = Wire<RescueLevel2ChangetoCatterpillar>();
		var clear = Wire<RescueLevel2LevelClear>();
		// Later zones are pointed at the objects the earlier ones switch, so the chain hands
		// control along.
		c.ExacuvatorControl = d.ExacuvatorControl; clear.CatterpillarControl = c.CatterpillarControl;
		d.TruckControl.transform.position = P1; d.ExacuvatorTemp.transform.position = P2; c.CatterpillarTemp.transform.position = P3;
		Frames();
		// The camera count is set to 3 so the switch can be seen resetting it to 0.
		cams.cameraChangeCount = 3; d.cARcAMsCRIPT.enabled = false;
		Enter(d, "PlayerTruckTrailer"); d.SwitchtoExcavatorBtnClick();
		Assert.True(On(d.TruckTemp) && !On(d.TruckControl) && On(d.ExacuvatorControl) && !On(d.ExacuvatorTemp));
		Assert.Equal(P1, d.TruckTemp.transform.position); Assert.Equal(P2, d.ExacuvatorControl.transform.position);
		Assert.True(d.cARcAMsCRIPT.enabled && On(d.ExcuvatorDestinationCollider) && On(d.DisplayMsg) && !On(d.ExcavatorChangeBtn));
		Assert.Equal(0, cams.cameraChangeCount);
		// The destination zone destroys itself between 0.4 s and 0.6 s after the switch.
		Run(0.4f); Assert.True(d != null);
		Run(0.2f); Assert.True(d == null);
		cams.cameraChangeCount = 3;
		Enter(c, "ExcuvatorTag"); c.SwitchtoCatterPillarBtnClick();
		Assert.True(On(c.ExacuvatorTemp) && !On(c.ExacuvatorControl) && On(c.CatterpillarControl) && !On(c.CatterpillarTemp));
		Assert.Equal(P2, c.ExacuvatorTemp.transform.position); Assert.Equal(P3, c.CatterpillarControl.transform.position);
		Assert.Equal(0, cams.cameraChangeCount);
		Enter(clear, "CatterpillarTag"); clear.LevelClearBtnClick();
		Assert.True(RescueLevel2LevelClear.LevelClear && On(clear.CatterpillarTemp) && !On(clear.CatterpillarControl));
		Assert.Equal(P3, clear.CatterpillarTemp.transform.position);
		// Within 0.6 s both the clear zone and the crawler switch zone have destroyed themselves.
		Run(0.6f); Assert.True(clear == null && c == null);
	}

	[Fact]
	public void AtIndex4TheExcavatorSwitchRunsByItself()
	{
		// At index 4 the switch runs with no tag or click between 1.9 s and 2.1 s, and the zone is
		// still alive a second later.
		EngineHost.SetBuildIndex(4);
		Add<RCCCamManager>();
		var d = Wire<RescueLevel2Destination>();
		d.ExacuvatorControl.SetActive(false);
		Run(1.9f); Assert.False(On(d.ExacuvatorControl));
		Run(0.2f); Assert.True(On(d.ExacuvatorControl) && !On(d.TruckControl));
		Run(1f); Assert.True(d != null);
	}

	[Fact]
	public void SwitchContainerTruckAndPickRigs()
	{
		EngineHost.SetBuildIndex(3);
		var cams = Add<RCCCamManager>();
		var p = Wire<RescueLevel2DestinationConatinerPicker>();
		var pick = Wire<RescueLevel2DestinationChangetoConatinerPick>();
		var drop = Wire<RescueLevel2DestinationConatinerDroper>();
		var back = Wire<RescueLevel2ChangeToContainer>();
		// The return zone shares the truck objects with the picker so the truck comes back where
		// it was parked.
		back.TruckTemp = p.TruckTemp; back.TruckControl = p.TruckControl;
		p.TruckTempPos.transform.position = P1; p.ExacuvatorTemp.transform.position = P2; back.ExacuvatorControl.transform.position = P3;
		Frames();
		cams.cameraChangeCount = 3;
		Enter(p, "PlayerTruckTrailer"); p.SwitchtoExcavatorBtnClick();
		Assert.True(!On(p.TruckControl) && On(p.TruckTemp) && On(p.ExacuvatorControl) && On(p.ExcuvatorConatinerPickDestination) && On(p.excavator) && On(p.MsgDisplay));
		Assert.Equal(P1, p.TruckTemp.transform.position); Assert.Equal(P2, p.ExacuvatorControl.transform.position);
		Assert.Equal(0, cams.cameraChangeCount);
		Enter(pick, "ExcuvatorContainerTag"); Assert.True(On(pick.ExcavatorChangeBtn));
		pick.SwitchtoExcavatorBtnClick();
		Assert.True(On(pick.ExacuvatorPickControl) && !On(pick.ExacuvatorControl) && !pick.MainCam.enabled && !On(pick.controls) && On(pick.Hand2));
		Enter(drop, "ExcuvatorContainerTag"); drop.SwitchtoExcavatorDropperBtnClick();
		Assert.True(On(drop.ExacuvatorDropControl) && !On(drop.ExacuvatorControl) && !drop.MainCam.enabled && On(drop.Hand1) && On(drop.FinalCollider));
		Enter(back, "ExcuvatorContainerTag");
		Assert.True(On(back.ExcavatorChangeBtn) && !On(back.exvatrreturnArow));
		back.SwitchtoContainerTruckBtnClick();
		Assert.True(On(back.TruckControl) && !On(back.TruckTemp) && On(back.ExacuvatorTemp) && !On(back.ExacuvatorControl) && On(back.TrailerChildSandBin) && On(back.DestinationTrailer));
		// The excavator is parked at its live spot P3 and the truck returns to P1, saved by the
		// first switch.
		Assert.Equal(P3, back.ExacuvatorTemp.transform.position); Assert.Equal(P1, back.TruckControl.transform.position);
		Run(0.6f); Assert.True(p == null && pick == null && drop == null && back == null);
	}

	[Fact]
	public void CarryTheExcavatorCar()
	{
		GameManagerzz.LevelClear = false;
		var p = Wire<ExcavatorCarPicker>();
		var d = Wire<ExcavatorCarDroper>();
		var t = Wire<CarDropTrigger>();
		// The drop trigger shares the camera and excavator with the picker and holds the spot, P2,
		// where the car is set down.
		t.RccCamera = p.RccCamera; t.RccExcavatorObj = p.RccExcavatorObj; t.RccExcavatorObjTempPos.transform.position = P2;
		Frames();
		Enter(p, "ExcuvatorTag"); Assert.True(On(p.okBtn));
		p.okBtn_Click();
		Assert.True(On(p.ExcavatorCarPickerObj) && !p.RccCamera.enabled && !On(p.RccExcavatorObj) && On(p.ExcavatorGearBtn3) && On(p.CarPickAreaCollider) && !On(p.okBtn));
		// Picking leaves the control counter at 0; only the final drop raises it to 1.
		Assert.Equal(0, GameManagerzz.MobileControlCounter);
		Enter(d, "ExcuvatorTag"); d.okBtn_Click();
		Assert.True(On(d.ExcavatorCarPickerObj) && On(d.ExcavatorGearBtn2) && !On(d.ExcavatorGearBtn3));
		// Picker and dropper have both destroyed themselves after one frame.
		Frames(); Assert.True(p == null && d == null);
		Enter(t, "SandDropObj"); Assert.True(On(t.DropBtn));
		t.CarDropBtn_Click();
		Assert.True(GameManagerzz.LevelClear && t.RccCamera.enabled && On(t.RccExcavatorObj) && On(t.CarOnGround) && !On(t.CarinChild) && !On(t.ExcavatorGearBtn1));
		Assert.Equal(P2, t.RccExcavatorObj.transform.position);
		Assert.Equal(1, GameManagerzz.MobileControlCounter);
	}

	[Fact]
	public void ScoopAndDumpLoads()
	{
		EngineHost.SetBuildIndex(5);
		var z = Wire<ControlChnageExcuvatorCarToSandPick>();
		var hole = Wire<SandDropsOnHolePoint1>();
		var s = Wire<SandPick>();
		z.ExcuvatorPickPos1.transform.position = P1; hole.ExcuvatorPickControlsTempPosition.transform.position = P2; s.SandUpTarget1.position = P3;
		Frames();
		Enter(z, "ExcuvatorTag"); z.SandPickBtnClick();
		Assert.True(On(z.ExcuvatorPickControls) && !On(z.ExcuvatorCarControls) && !On(z.pickPoint) && !On(z.SandPickBtn));
		Assert.Equal(P1, z.ExcuvatorPickControls.transform.position);
		Enter(hole, "ExcuvatorTag"); hole.SandDropBtnClick();
		Assert.True(On(hole.ExcuvatorPickControls) && !On(hole.ExcuvatorCarControls) && On(hole.SandDropPoint1AreaCollider));
		Assert.Equal(P2, hole.ExcuvatorPickControls.transform.position);
		// With the hand pitched 40° the sand contact loads nothing; levelling it loads the hand.
		s.EcuvatorHandObj.transform.rotation = Quaternion.Euler(40, 0, 0);
		Enter(s, "SandObj"); Frames();
		Assert.False(On(s.EcuvatorSandPickFillHandSand));
		s.EcuvatorHandObj.transform.rotation = Quaternion.identity; Frames();
		Assert.True(On(s.EcuvatorSandPickFillHandSand) && On(s.SwitchToBtn) && !On(s.StaticSandDumb1) && On(s.StaticSandDumb2));
		s.CarControlsBtnClick();
		Assert.True(On(s.EcuvatorCarFillHandSand) && On(s.ExcuvatorCarControls) && !On(s.ExcuvatorPickControls) && On(s.SandDropCollider) && !On(s.SwitchToBtn));
		// The dumped sand rises past y 0.4 within 1 s and reaches SandUpTarget1 (P3) by 2.2 s, and
		// only then does the switch button return.
		Enter(s, "SandDropObj"); Run(1f);
		Assert.True(s.Sand3dModel.transform.position.y > 0.4f && !On(s.SwitchToBtn));
		Run(1.2f);
		Assert.Equal(P3, s.Sand3dModel.transform.position);
		Assert.True(On(s.SwitchToBtn) && !On(s.EcuvatorSandPickFillHandSand));
		var st = (StoneDrop)Zone(typeof(StoneDrop), 5);
		st.StaticRockSet1.SetActive(false);
		Enter(st, "SandObj"); Frames();
		Assert.True(On(st.SwitchToBtn) && On(st.StaticSandDumb2) && On(st.EcuvatorSandPickFillHandSand));
		st.CarControlsBtnClick();
		// The stone dump needs the hand pitched -20° locally before the drop contact empties it.
		st.EcuvatorHandObj.transform.localRotation = Quaternion.Euler(-20, 0, 0);
		Enter(st, "SandDropObj"); Frames();
		Assert.True(On(st.StaticRockSet1) && On(st.SwitchToBtn) && !On(st.EcuvatorSandPickFillHandSand));
	}

	[Theory]
	[InlineData(typeof(SandPick), 6)]
	[InlineData(typeof(SandPick25), 8)]
	[InlineData(typeof(StoneDrop), 6)]
	public void LoadCounterClearsOnLastPress(Type type, int presses)
	{
		GameManagerzz.LevelClear = false;
		var s = Zone(type, 5);
		// With presses 6 the loop clicks 5 times; the level must still be open and the check
		// object shown before the sixth click clears it.
		for (int i = 1; i < presses; i++) Call(s, "CarControlsBtnClick");
		Assert.False(GameManagerzz.LevelClear);
		Assert.True(On((GameObject)Get(s, "ButtonCheckObject")));
		Call(s, "CarControlsBtnClick");
		Assert.True(GameManagerzz.LevelClear);
		Assert.False(On((GameObject)Get(s, "ButtonCheckObject")));
	}

	[Theory]
	[InlineData(5, true)]
	[InlineData(28, false)]
	public void DumpSandFromTheTruck(int index, bool park)
	{
		GameManagerzz.LevelClear = false;
		// Index 5 is the parking variant and index 28 clears the level directly after the dump.
		EngineHost.SetBuildIndex(index);
		var s = Wire<SandDropScript>();
		s.TruckTrailer.tag = "PlayerTruckTrailer"; s.TruckTrailer.AddComponent<Rigidbody>();
		s.truckTempPosition.transform.position = P2; s.Target1.position = P3;
		Frames();
		Enter(s, "PlayerTruckTrailer"); Assert.True(On(s.SandDropBtn));
		s.SandDropBtnClick();
		Assert.True(s.AnimationCamera.enabled && !s.CarCamera.enabled && s.TruckTrailer.GetComponent<Rigidbody>().isKinematic && On(s.Sand3dModel) && !On(s.SandDropBtn));
		// At index 5 the trailer is expected at the origin, while at index 28 it is moved to
		// truckTempPosition (P2).
		Assert.Equal(park ? Vector3.zero : P2, s.TruckTrailer.transform.position);
		Run(7f);
		// 7 s in, the tipper has turned more than 90° with no particles; by 10 s particles run and
		// the sand has reached Target1.
		Assert.True(Quaternion.Angle(s.SandDropObject.transform.rotation, Quaternion.identity) > 90 && !On(s.SandDropParticles));
		Run(3f);
		Assert.True(On(s.SandDropParticles) && !On(s.SandConeReduce));
		Assert.Equal(P3, s.Sand3dModel.transform.position);
		Run(8f);
		// By 18 s the static sand sits at P3, the car camera is back and the tipper is within 5°
		// of level.
		Assert.True(On(s.SandStatic) && !On(s.Sand3dModel) && s.CarCamera.enabled && !s.AnimationCamera.enabled && !On(s.SandDropCollider));
		Assert.Equal(P3, s.SandStatic.transform.position);
		Assert.True(Quaternion.Angle(s.SandDropObject.transform.rotation, Quaternion.identity) < 5);
		Assert.Equal(!park, GameManagerzz.LevelClear);
		Assert.Equal(park, On(s.LevelClearCollider) && On(s.ParkMsg) && !s.TruckTrailer.GetComponent<Rigidbody>().isKinematic);
		Run(8f);
		// After 26 s no ControlsTrue call is still pending.
		Assert.False(s.IsInvoking("ControlsTrue"));
	}

	// The driving controls come back once after the dump; at index 28 the level clears and they stay hidden.
	[Theory, InlineData(28), InlineData(5)]
	public void SandDump_ControlsBackOnlyWithoutClear(int index)
	{
		// At 28 the level-complete dialog opens and the gas and brake stay hidden; at 5 the
		// controls come back.
		EngineHost.SetBuildIndex(index);
		var gm = Wire<GameManagerzz>();
		gm.CarBustedtimer = 100;
		var dialog = gm.LevelCompleteDialogue_English;
		// The level-complete dialog gets named Text children and Star1 to Star3 images before it
		// is hidden.
		foreach (var n in new[] { "RealReward", "BonusReward", "TotalReward" }) Add<UnityEngine.UI.Text>(n, dialog);
		for (int i = 1; i <= 3; i++) Add<UnityEngine.UI.Image>("Star" + i, dialog);
		dialog.SetActive(false);
		var s = Wire<SandDropScript>();
		s.TruckTrailer.tag = "PlayerTruckTrailer"; s.TruckTrailer.AddComponent<Rigidbody>();
		s.Target1.position = P3;
		Run(3);
		Enter(s, "PlayerTruckTrailer"); s.SandDropBtnClick();
		Run(20);
		Assert.Equal(index == 28, dialog.activeSelf);
		Run(5);
		Assert.Equal(index != 28, On(gm.Gas) && On(gm.Brake));
	}

	static BladeStonePick Blade()
	{
		var b = Wire<BladeStonePick>();
		// Fill only creates bare GameObjects, so the two camera objects get Camera components
		// here.
		b.mainCam.AddComponent<Camera>(); b.fronCam.AddComponent<Camera>();
		return b;
	}
	static void Stones(BladeStonePick b, int n)
	{
		// Each call delivers one new stone-tagged collider; two frames follow so the count is
		// applied.
		for (int i = 0; i < n; i++) b.SendMessage("OnCollisionEnter", new Collision { collider = Tagged("stone") });
		Frames(2);
	}
	/// <summary>
	/// Press, hold for the given time (1.5 s by default), release, then one frame.
	/// </summary>
	static void Turn(Action press, Action release, float seconds = 1.5f) { press(); Run(seconds); release(); Frames(); }

	[Fact]
	public void CrawlerBlade()
	{
		GameManagerzz.LevelClear = false;
		var rot = Wire<CatterpillarBladeRotation>();
		var move = Wire<CatterpillarBladeMove>();
		var dp = Add<StoneDropPoint>();
		var b = Blade();
		Frames();
		Assert.True(On(b.RotationBladeButtons) && On(b.MoveBladeButtons));
		// Holding move-down shows the reverse image and lowers the blade; releasing shows neutral
		// and hides the rotation buttons until the blade is raised.
		move.NewDownBtnClickDown(); Frames(3);
		Assert.True(On(move.ReverseImage) && move.transform.localRotation.x < 0);
		Run(1f); move.NewDownBtnClickUp(); Frames();
		Assert.True(On(move.NeutralImage) && !On(b.RotationBladeButtons));
		Turn(move.NewUPBtnClickDown, move.NewUpBtnClickUp);
		Assert.True(On(b.RotationBladeButtons));
		for (int load = 1; load <= 3; load++)
		{
			// 20 stones fill the blade; at the drop point the crawler is held kinematic and its
			// controls hidden.
			Stones(b, 20);
			Enter(dp, "CatterpillarTag"); Frames();
			Assert.True(On(b.DropText) && b.caterPillar.isKinematic && !On(b.controls));
			Turn(rot.NewDownBtnClickDown, rot.NewDownBtnClickUp);
			// Quaternion x ≤ -0.26 is a tilt of about 30°, enough to tip the load.
			Assert.True(rot.transform.localRotation.x <= -0.26f && !On(b.MoveBladeButtons) && !On(b.StoneFull));
			Run(2.6f);
			Assert.True(!On(b.DropText) && !b.caterPillar.isKinematic && On(b.controls));
			Turn(rot.NewUPBtnClickDown, rot.NewUPBtnClickUp);
			Assert.True(On(b.MoveBladeButtons));
			// Only the third delivered load clears the level.
			Assert.Equal(load == 3, GameManagerzz.LevelClear);
		}
		Assert.False(On(b.Rocks));

		GameManagerzz.LevelClear = false;
		var holes = Wire<BladeSurfaceStaright>();
		var loader = Wire<MyLoaderController>();
		Frames();
		// Hole1 and Hole2 take three hits each and Hole3 only two here, so the clear waits for the
		// third Hole3 hit.
		foreach (string h in new[] { "Hole1", "Hole1", "Hole1", "Hole2", "Hole2", "Hole2", "Hole3", "Hole3" }) Enter(holes, h);
		Frames();
		Assert.True(!GameManagerzz.LevelClear && On(holes.Hole3Press) && !On(holes.Hole1Press) && !On(holes.Hole1Crater));
		Enter(holes, "Hole3"); Frames();
		Assert.True(GameManagerzz.LevelClear && !On(holes.Hole3Press) && !On(holes.DropArrows));
		// A stone pick hides the first arrow set and shows the second.
		Enter(loader, "StonePick");
		Assert.True(!On(loader.arrows1) && On(loader.arrows2));
	}

	// Releasing a blade button before its stop leaves no gear held.
	[Fact]
	public void ShortBladePress_ReleasesTheGear()
	{
		var rot = Wire<CatterpillarBladeRotation>();
		var move = Wire<CatterpillarBladeMove>();
		Frames();
		// A 0.3 s tilt leaves the blade partly turned yet back in neutral, and raising returns it
		// to level.
		Turn(rot.NewDownBtnClickDown, rot.NewDownBtnClickUp, 0.3f);
		Assert.True(rot.transform.localRotation.x < -0.01f && On(rot.NeutralImage) && !On(rot.ReverseImage));
		Turn(rot.NewUPBtnClickDown, rot.NewUPBtnClickUp);
		Assert.True(rot.transform.localRotation.x > -0.001f);
		Turn(move.NewDownBtnClickDown, move.NewDownBtnClickUp, 0.06f);
		Run(1f);
		// The earlier 0.06 s tap plus this 0.3 s hold must leave quaternion x inside this narrow
		// band.
		Turn(move.NewDownBtnClickDown, move.NewDownBtnClickUp, 0.3f);
		Assert.InRange(move.transform.localRotation.x, -0.008f, -0.005367468f);
	}

	[Fact]
	public void BladeFullAt20StonesAndNotHereAwayFromDrop()
	{
		var rot = Wire<CatterpillarBladeRotation>();
		Add<StoneDropPoint>();
		var b = Blade();
		Frames();
		Stones(b, 8);
		// 8 stones show half full at bar size 0.6; 19 reach 0.9 and only the twentieth fills the
		// blade.
		Assert.True(On(b.HalfFull) && b.FillFuel.size == 0.6f);
		Stones(b, 11);
		Assert.True(!On(b.StoneFull) && !On(b.BladeFullMsg) && b.FillFuel.size == 0.9f);
		Stones(b, 1);
		Assert.True(On(b.StoneFull) && On(b.BladeFullMsg));
		var extra = Tagged("stone");
		b.SendMessage("OnCollisionEnter", new Collision { collider = extra }); Frames();
		// A stone arriving after the blade is full is not destroyed.
		Assert.True(extra != null);
		Assert.False(On(b.NotDropText));
		// Tipping without entering the drop point shows the not-here text and the blade stays
		// full.
		Turn(rot.NewDownBtnClickDown, rot.NewDownBtnClickUp);
		Assert.True(On(b.NotDropText) && On(b.StoneFull));
	}
}
