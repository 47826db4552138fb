/*
 * Drives the second batch of mission scripts through simulated scenes. Each test builds scripts
 * with Scene, sets a build index, rotations and extra links, then feeds tags, button clicks,
 * collisions and simulated time. The asserts check which objects switch on, which components
 * destroy themselves and when the static GameManagerzz.LevelClear flag flips. The constructor
 * clears the static flags and counter before every test, because statics outlive the per-test
 * class instances that xUnit creates.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class Mission2Tests : SceneTest
{
	public Mission2Tests() { GameManagerzz.LevelClear = false; GameManagerzz.MobileControlCounter = 0; RescueLevel1Clear.LevelClear = false; }

	// The script on its own object, every unset GameObject/engine-component field wired to a new object.
	static T Scene<T>() where T : MonoBehaviour, new()
	{
		// The script gets its own object; only the script's public instance fields are examined,
		// and non-public references are left as the script sets them.
		var c = Add<T>();
		foreach (var f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			var t = f.FieldType;
			// A field that already holds a value after Add is kept, so defaults the component
			// assigns itself are not overwritten.
			if (f.GetValue(c) != null) continue;
			// Each field gets its own new object named after the field, so two fields share an
			// object only when a test links them by hand. Components are created only for types
			// outside the script's own assembly, so engine types such as AudioSource or Camera are
			// filled while game-script fields stay null for the test to link.
			if (t == typeof(GameObject)) f.SetValue(c, Obj(f.Name));
			else if (t == typeof(Transform)) f.SetValue(c, Obj(f.Name).transform);
			else if (typeof(Component).IsAssignableFrom(t) && t.Assembly != typeof(T).Assembly) f.SetValue(c, Obj(f.Name).AddComponent(t));
		}
		return c;
	}

	/// <summary>
	/// Sets absolute world rotation with z fixed at 0; with y left at its default, Rot(g, -8) tilts
	/// about x only.
	/// </summary>
	static void Rot(GameObject g, float x, float y = 0) { g.transform.rotation = Quaternion.Euler(x, y, 0); }
	/// <summary>
	/// Instantiate names copies "&lt;name&gt;(Clone)", so finding that name shows the prefab was
	/// spawned.
	/// </summary>
	static bool Cloned(string name) { return GameObject.Find(name + "(Clone)") != null; }

	[Fact]
	public void CrushTheStones()
	{
		// At build index 14 the crusher keeps StoneDropPoint2 off; the theory below compares
		// indices 26 and 29.
		EngineHost.SetBuildIndex(14);
		var z = Scene<StoneCrushPoint1>();
		var c = Scene<StoneCrusher>(); c.gameObject.AddComponent<AudioSource>();
		// The 30° yaw on the temp position is expected to be copied onto the stone controls
		// (asserted below), and GearButton2 is hidden so the click must turn it back on.
		Rot(z.ExcuvatorStoneControlsTempPosition, 0, 30); z.GearButton2.SetActive(false);
		Frames();
		Assert.False(c.StoneDropPoint2.activeSelf);
		Enter(z, "ExcuvatorTag");
		Assert.True(z.StoneCrushBtn.activeSelf);
		z.StoneCrushBtnClick(); Frames();
		// Unity's overloaded == reports a destroyed object as null, so this shows the zone
		// destroyed itself while its fields stay readable for the next assert.
		Assert.True(z == null);
		Assert.True(z.ExcuvatorStoneControls.activeSelf && !z.ExcuvatorCarControls.activeSelf && z.GearButton2.activeSelf);
		Assert.Equal(30, z.ExcuvatorStoneControls.transform.eulerAngles.y, 2);
		Enter(c, "stone");
		Assert.True(c.DrillingBtn.activeSelf);
		// Holding down for 4.9 s leaves the stone whole; by 5.1 s it has broken, so the drill time
		// lies between the two.
		c.DownBtnClick(); Run(4.9f);
		Assert.True(c.BreakableStone1 != null && c.ONImage.activeSelf && c.RockDrillingEffect.activeSelf);
		Run(0.2f);
		Assert.True(c.BreakableStone1 == null && Cloned("BreakableStone1_Prefab") && !c.DrillingBtn.activeSelf);
		Assert.False(GameManagerzz.LevelClear);
		// The level clears later than the break: still false 0.2 s after it, true within a further
		// 4.5 s.
		Run(4.5f);
		Assert.True(GameManagerzz.LevelClear);

		// The flag is reset because the same test goes on to check StoneDropping separately.
		GameManagerzz.LevelClear = false;
		var d = Scene<StoneDropping>();
		// Two tagged rocks under RockSet; LevelClear is asserted false before each hit, so it only
		// turns on after both have landed.
		var rocks = new[] { Obj("r1", true, d.RockSet), Obj("r2", true, d.RockSet) };
		foreach (var r in rocks) { r.tag = "Stone"; r.AddComponent<MeshCollider>(); }
		Frames();
		foreach (var r in rocks)
		{
			Assert.False(GameManagerzz.LevelClear);
			// SendMessage calls the script's OnCollisionEnter directly with a Collision that
			// carries only the rock's collider.
			d.SendMessage("OnCollisionEnter", new Collision { collider = r.GetComponent<MeshCollider>() }); Frames();
		}
		Frames();
		// The first rock hit is expected to be destroyed by the time both have landed.
		Assert.True(rocks[0] == null && GameManagerzz.LevelClear);
	}

	[Theory]
	[InlineData(26)]
	[InlineData(29)]
	public void StoneCrusher_PicksTheStoneByIndex(int index)
	{
		// Index 26 runs a two-stone level and index 29 a three-stone one; only 29 turns on
		// StoneDropPoint2.
		EngineHost.SetBuildIndex(index);
		var c = Scene<StoneCrusher>(); c.gameObject.AddComponent<AudioSource>();
		// Later stone colliders start off and are expected to come on 0.5 s after the previous
		// stone breaks.
		c.BreakableStoneCollider2.SetActive(false); c.BreakableStoneCollider3.SetActive(false);
		Frames();
		Assert.Equal(index == 29, c.StoneDropPoint2.activeSelf);
		// Holds the button 5.1 s, past the drill time measured in CrushTheStones.
		void Drill() { Enter(c, "stone"); c.DownBtnClick(); Run(5.1f); }
		Enter(c, "stone"); c.DownBtnClick(); Run(2f); c.UpBtnClick(); // released early: no press counted
		Drill();
		Assert.True(c.BreakableStone1 == null && c.BreakableStone2 != null && Cloned("BreakableStone1_Prefab"));
		// One completed drill has raised the shared control counter to 1; the early release above
		// adds nothing.
		Assert.Equal(1, GameManagerzz.MobileControlCounter);
		Run(0.5f);
		Assert.True(c.BreakableStoneCollider2.activeSelf);
		Drill();
		Assert.True(c.BreakableStone2 == null && c.BreakableStone3 != null);
		// Only the three-stone level needs a third drill before the delayed clear.
		if (index == 29)
		{
			Run(0.5f);
			Assert.True(c.BreakableStoneCollider3.activeSelf && !GameManagerzz.LevelClear);
			Drill();
			Assert.True(c.BreakableStone3 == null && Cloned("BreakableStone3_Prefab"));
		}
		Run(4.5f);
		Assert.True(GameManagerzz.LevelClear);
	}

	[Fact]
	public void ContainerAndDumper()
	{
		var p = Scene<PickController>(); var d = Scene<DropController>();
		var u = Scene<TruckUnloader>(); var lid = Scene<LidRotationManager>(); var dump = Scene<DumperRotationManager>();
		// The 45° yaw on the pick rig is expected to carry over to the excavator controls after
		// the click.
		Rot(p.ExacuvatorContainerPick, 0, 45);
		p.ExacuvatorControls.SetActive(false); p.DestinationTrailer.SetActive(false); p.MainCam.enabled = false; d.DumbinChild.SetActive(false);
		Frames();
		// Both buttons are hidden until the arm parts reach their angles.
		Assert.False(p.ContainerPickBtn.activeSelf || d.ContainerPickBtn.activeSelf);
		// With Part1 at -8° and Part2 at -20° about x the pick button appears and gear 1 is
		// hidden.
		Rot(p.Part1, -8); Rot(p.Part2, -20); Frames();
		Assert.True(p.ContainerPickBtn.activeSelf && !p.Gear1Button.activeSelf);
		p.ContainerPickBtnClick();
		Assert.True(p.ExacuvatorControls.activeSelf && !p.ExacuvatorContainerPick.activeSelf && p.DestinationTrailer.activeSelf && p.MainCam.enabled);
		Assert.Equal(45, p.ExacuvatorControls.transform.eulerAngles.y, 2);
		Assert.Equal(1, GameManagerzz.MobileControlCounter);
		// A successful pick saves the "oncetruehand" key as 1.
		Assert.Equal(1, PlayerPrefs.GetInt("oncetruehand"));

		// The dropper has three parts; these angles show its button and set the static isRotated
		// flag.
		Rot(d.Part1, -30); Rot(d.Part2, -15); Rot(d.Part3, 50); Frames();
		Assert.True(d.ContainerPickBtn.activeSelf && DropController.isRotated);
		Assert.False(GameManagerzz.LevelClear);
		d.ContainerDropBtnClick();
		Assert.True(GameManagerzz.LevelClear && !d.DropCollider.activeSelf && d.DumbinChild.activeSelf && !d.Gear1DropButton.activeSelf);

		GameManagerzz.LevelClear = false;
		// With only the truck tag inside, the lid's quaternion x stays 0, meaning no tilt about x.
		Enter(u, "PlayerTruck"); Run(1);
		Assert.Equal(0, lid.transform.localRotation.x, 3);
		Enter(u, "PlayerTruckTrailer"); Run(5);
		Assert.True(LidRotationManager.isLidOpened);
		// Leaving with the trailer resets the static unloaded flag, but the dump keeps running.
		Exit(u, "PlayerTruckTrailer");
		Assert.False(TruckUnloader.isUnloadedPosition);
		Assert.False(GameManagerzz.LevelClear);
		Run(25, 0.1f);
		// Quaternion x = -sin(θ/2) for a tilt about x, so x ≤ -0.54 means the dumper has tipped by
		// about 65°.
		Assert.True(dump.transform.localRotation.x <= -0.54f && GameManagerzz.LevelClear);
	}

	[Fact]
	public void Trees()
	{
		var z = Scene<ControlChnageExcuvatorCarToTreePick>(); var z2 = Scene<ControlChnageExcuvatorCarToTreePick2>();
		var tp = Scene<TreePick>(); var d1 = Scene<TreeDropCollider>(); var d2 = Scene<TreeDropCollider2>(); var l9 = Scene<Level9ObjectsCheck>();
		// Scene leaves game-script fields null, so the pick, drop colliders and zones are linked
		// by hand here.
		tp.TreeDropColloder = d1.gameObject; tp.DropColiderScript = d1; tp.TreeDrop2Collider = d2.gameObject;
		d1.TreePickCollider2 = z2.gameObject; z2.gameObject.SetActive(false); d2.gameObject.SetActive(false); z.ArrowDrop.SetActive(false);
		z2.ExcuvatorPickControls = tp.ExcuvatorPickControls = z.ExcuvatorPickControls; tp.ExcuvatorCarControls = z.ExcuvatorCarControls;
		// TreeDrop sits under a parent at (1,1,1); after the drop it is unparented yet keeps world
		// x 1 (asserted below).
		var par = Obj("par"); d1.TreeDrop.transform.SetParent(par.transform); par.transform.position = Vector3.one;
		Frames();
		Assert.False(d1.gameObject.activeSelf || l9.LevelClearCollider.activeSelf);

		// The first zone swaps car controls for pick controls and, as the null check shows,
		// destroys itself.
		Enter(z, "ExcuvatorTag"); Assert.True(z.TreePickBtn.activeSelf);
		z.TreePickBtnClick(); Frames();
		Assert.True(z == null && z.ExcuvatorPickControls.activeSelf && !z.ExcuvatorCarControls.activeSelf && z.ArrowDrop.activeSelf);
		// One pick at a SandDropObj-tagged contact: car controls come back and the tree appears in
		// the claw.
		void Pick()
		{
			Enter(tp, "SandDropObj"); Frames(); Assert.True(tp.TreePickBtn.activeSelf);
			tp.TreePickBtnClick(); Frames();
			Assert.True(tp.ExcuvatorCarControls.activeSelf && !tp.ExcuvatorPickControls.activeSelf && tp.TreeChildModel.activeSelf && !tp.TreePickBtn.activeSelf);
		}
		Pick();
		Assert.True(d1.gameObject.activeSelf && !d2.gameObject.activeSelf);
		Frames();
		Enter(d1, "ExcuvatorTag"); Assert.True(d1.TreeDropBtn.activeSelf);
		// Level9ObjectsCheck counts drops; after the first its clear collider is still off.
		d1.TreeDropBtnClick(); l9.TreeDropBtnClick();
		Assert.True(d1.TreeDrop.activeSelf && d1.TreeDrop.transform.parent == null && d1.Tree2PickBool && !d1.gameObject.activeSelf && z2.gameObject.activeSelf);
		Assert.Equal(1, d1.TreeDrop.transform.position.x, 3);
		Assert.False(l9.LevelClearCollider.activeSelf);

		Frames();
		// The second pick zone hides itself and the static tree before handing over pick controls.
		Enter(z2, "ExcuvatorTag"); z2.TreePickBtnClick();
		Assert.True(!z2.gameObject.activeSelf && !z2.TreeChildDropStatic.activeSelf && z2.ExcuvatorPickControls.activeSelf);
		Pick();
		Assert.True(d2.gameObject.activeSelf && !tp.TreeDropModel2.activeSelf);
		Frames();
		Enter(d2, "ExcuvatorTag"); Assert.True(d2.TreeDropBtn.activeSelf);
		Assert.False(GameManagerzz.LevelClear);
		d2.TreeDropBtnClick(); l9.TreeDropBtnClick();
		// The second counted drop clears the level and shows the clear collider.
		Assert.True(GameManagerzz.LevelClear && l9.LevelClearCollider.activeSelf && d2.TreeDrop.activeSelf);
	}

	[Fact]
	public void RescueTheFamily()
	{
		var r = Scene<RescueFamily>(); var pc = Scene<PickingController>(); var cc = Scene<CameraChanger>();
		// The picking controller stays off until the family has walked out, and the crawler gets a
		// Rigidbody so its freeze can be checked.
		pc.gameObject.SetActive(false); r.CaterPillarPos.AddComponent<Rigidbody>(); pc.CaterPillar = r.CaterPillarPos;
		Rot(r.CaterPillarTempPos, 0, 90); r.AnimationCam.SetActive(false); pc.LevelClearCollider.SetActive(false);
		r.BoyScript = Scene<FamilyAnim>(); r.FemaleScript = Scene<FamilyAnim>();
		// Both family members walk at speed 2 toward a first target at x 3.
		foreach (var f in new[] { r.BoyScript, r.FemaleScript }) { f.speed = 2; f.Target1.position = new Vector3(3, 0, 0); f.PickingControllerObj = pc.gameObject; }
		pc.BoyAnim = r.BoyScript.gameObject; pc.FemaleAnim = r.FemaleScript.gameObject; pc.RccCamera = r.RccCamera; pc.AnimationCam = r.AnimationCam;
		Frames();
		Enter(r, "CatterpillarTag"); Assert.True(r.RescueBtn.activeSelf);
		r.RescueBtn_Click(); Frames();
		// The rescue zone destroys itself, switches from the car camera to the animation camera
		// and freezes the crawler.
		Assert.True(r == null && r.AnimationCam.activeSelf && !r.RccCamera.enabled);
		Assert.Equal(RigidbodyConstraints.FreezeAll, r.CaterPillarPos.GetComponent<Rigidbody>().constraints);
		Assert.Equal(90, r.CaterPillarPos.transform.eulerAngles.y, 2);
		Assert.Equal(1, r.BoyScript.ModelAnim.Parameters["Anim"]);
		// After 1.5 s the boy is still at x 0; by 3.5 s the woman has reached x 3 and the picking
		// controller shows its OK button.
		Run(1.5f);
		Assert.Equal(0, r.BoyScript.transform.position.x, 3);
		Run(2);
		Assert.Equal(3, r.FemaleScript.transform.position.x, 3);
		Assert.True(pc.gameObject.activeSelf && pc.okBtn.activeSelf && !pc.BoyAnim.activeSelf);
		// OK unfreezes the crawler, restores the car camera and opens the clear collider.
		pc.OkBtn_Click();
		Assert.Equal(RigidbodyConstraints.None, pc.CaterPillar.GetComponent<Rigidbody>().constraints);
		Assert.True(!pc.AnimationCam.activeSelf && pc.RccCamera.enabled && pc.LevelClearCollider.activeSelf && !pc.okBtn.activeSelf);
		// CameraChanger retargets to the player car only once RescueLevel1Clear.LevelClear is set.
		Assert.NotSame(cc.target, cc.playerCar);
		RescueLevel1Clear.LevelClear = true; Frames();
		Assert.Same(cc.target, cc.playerCar);
	}

	static TraileChainScript Chain(float yaw)
	{
		var t = Scene<TraileChainScript>();
		// VehicleFixedValue 90 is the heading the trailer button checks against; yaw and position
		// are copied onto the trailer when coupling.
		t.VehicleFixedValue = 90; Rot(t.ChainVehicle, 0, yaw); t.ChainVehicle.transform.position = new Vector3(5, 0, 2);
		t.RccCarMainCamera.transform.SetParent(t.ChainVehicle.transform); t.cARcAMsCRIPT.enabled = false; t.TrailerVehicle.SetActive(false);
		Frames();
		return t;
	}

	[Fact]
	public void CoupleTheTrailer()
	{
		var t = Chain(100);
		Enter(t, "PlayerTruck"); Assert.True(t.ChainTrailerBtn.activeSelf);
		Exit(t, "PlayerTruck"); Assert.False(t.ChainTrailerBtn.activeSelf);
		Enter(t, "PlayerTruck"); Assert.False(t.LevelClearCollider.activeSelf);
		t.ChainTrailerBtnClick();
		Assert.True(!t.TempTrailerVehicle.activeSelf && t.TrailerVehicle.activeSelf && !t.ChainVehicle.activeSelf && t.LevelClearCollider.activeSelf);
		// CamTarget is a Unity object, so its implicit bool is true only when it is set and not
		// destroyed.
		Assert.True(t.RccCarMainCamera.transform.parent == null && t.cARcAMsCRIPT.enabled && t.CamTarget && !t.ChainTrailerBtn.activeSelf);
		Assert.Equal(5, t.TrailerVehicle.transform.position.x, 3);
		Assert.Equal(100, t.TrailerVehicle.transform.eulerAngles.y, 2);
		// The chain script destroys itself between 0.4 s and 0.6 s after the click.
		Run(0.4f); Assert.True(t != null);
		Run(0.2f); Assert.True(t == null);
	}

	[Theory]
	[InlineData("PlayerTruck", 109, true)]
	[InlineData("PlayerTruck", 111, false)]
	[InlineData("PlayerTruck", 69, false)]
	[InlineData("PlayerTruckTrailer", 90, false)]
	public void Trailer_ButtonOnlyWithinTwentyDegrees(string tag, float yaw, bool shown)
	{
		// Yaw 109 (19° off 90) shows the button, 111 and 69 (21° off) do not, and the trailer tag
		// never shows it, even at exactly 90.
		var t = Chain(yaw);
		Enter(t, tag);
		Assert.Equal(shown, t.ChainTrailerBtn.activeSelf);
	}

	[Theory]
	[InlineData(5)]
	[InlineData(8)]
	public void GearButtons(int index)
	{
		// At index 8 the first gear button is hidden from the start; at index 5 all three show.
		EngineHost.SetBuildIndex(index);
		var g = Scene<EcuvatorButtonsCheck>();
		Frames();
		Assert.True(g.GearButton2.activeSelf && g.GearButton3.activeSelf);
		Assert.Equal(index != 8, g.GearButton1.activeSelf);
		// A nonzero control counter hides all three gear buttons.
		GameManagerzz.MobileControlCounter = 1; Frames();
		Assert.False(g.GearButton1.activeSelf || g.GearButton2.activeSelf || g.GearButton3.activeSelf);
	}
}
