/*
 * Exercises the game's small helper behaviours one at a time. Each test builds objects in a fresh
 * scene through the shared SceneTest helpers, then advances simulated time with Run or single
 * frames with Frames. It then checks colours, texture offsets, transforms, camera settings, GUI
 * labels or saved state. Inputs, memory size and scene index are set through EngineHost before the
 * frames that read them. Static state such as a singleton's instance is cleared by reflection
 * where a test depends on a fresh value, and parallel runs are turned off because tests share that
 * global state.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HelperTests : SceneTest
{
	/// <summary>
	/// Creates an active object with a MeshRenderer so behaviours that read or tint
	/// Renderer.material have one; without a material argument each mesh gets its own new Material.
	/// </summary>
	static GameObject Mesh(string name, Material m = null, GameObject parent = null)
	{
		var go = Obj(name, true, parent);
		go.AddComponent<MeshRenderer>().sharedMaterial = m ?? new Material();
		return go;
	}
	/// <summary>
	/// Compares each axis separately to the given number of decimal places, since positions built
	/// from per-frame steps are not exactly equal.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual, int digits = 3)
	{
		Assert.Equal(expected.x, actual.x, digits); Assert.Equal(expected.y, actual.y, digits); Assert.Equal(expected.z, actual.z, digits);
	}
	/// <summary>
	/// Queues a press and a release of the left mouse button and then runs one frame, so each call
	/// counts as one step for AnimStepper.
	/// </summary>
	static void Click() { EngineHost.SetKey(KeyCode.Mouse0, true); EngineHost.SetKey(KeyCode.Mouse0, false); Frames(); }
	/// <summary>
	/// Builds the far-clip trigger and a camera named "Main Camera" and links them, returning the
	/// camera whose farClipPlane the tests read.
	/// </summary>
	static Camera FarZone(out CameraFarIncrease zone)
	{
		zone = Add<CameraFarIncrease>();
		return zone.MainCam = Add<Camera>("Main Camera");
	}

	[Fact]
	public void GuideArrows()
	{
		var colour = Mesh("colour").AddComponent<ColorChangeArrow>();
		var dir = Mesh("dir").AddComponent<ArrowDirectionScrolling>();
		// At 0.6 s the colour arrow is red and the scrolling arrow still white; by 1.6 s they are
		// yellow and red, and by 2.1 s the colour arrow is green, so it steps through red, yellow
		// and green over time.
		Run(0.6f);
		Assert.Equal(Color.red, colour.GetComponent<Renderer>().material.color);
		Assert.Equal(Color.white, dir.GetComponent<Renderer>().material.color);
		Run(1f);
		Assert.Equal(Color.yellow, colour.GetComponent<Renderer>().material.color);
		Assert.Equal(Color.red, dir.GetComponent<Renderer>().material.color);
		// The scrolling arrow's y offset follows absolute time at 0.25 per second, for example 0.4
		// at 1.6 s.
		Assert.Equal(Time.time * 0.25f, dir.GetComponent<Renderer>().material.mainTextureOffset.y, 4);
		Run(0.5f);
		Assert.Equal(Color.green, colour.GetComponent<Renderer>().material.color);

		var bounce = Add<ArrowAnim>();
		bounce.Target1 = Obj("t1").transform; bounce.Target1.position = new Vector3(0, 0, 1);
		bounce.Target2 = Obj("t2").transform; bounce.Target2.position = new Vector3(0, 0, -1);
		bounce.speed = 10;
		// Five frames put the bouncing object at z 0.8 between Target1 (z 1) and Target2 (z -1);
		// it reaches -1 after nine more, and one further frame already moves it back to -0.8, so
		// the direction flips at each target.
		Frames(5);
		Near(new Vector3(0, 0, 0.8f), bounce.transform.position);
		Frames(9);
		Near(new Vector3(0, 0, -1), bounce.transform.position);
		Frames();
		Near(new Vector3(0, 0, -0.8f), bounce.transform.position);

		var pointer = Add<ArrowController>(); pointer.speed = 2;
		// ArrowController looks the target up by the "ArrowTarget" tag, so the tag is set before
		// the run; with the target at x 10 its forward turns to +x within one second at speed 2.
		Obj("target").tag = "ArrowTarget"; GameObject.FindGameObjectWithTag("ArrowTarget").transform.position = new Vector3(10, 0, 0);
		Run(1f);
		Near(Vector3.right, pointer.transform.forward);

		var check = Add<CheckArrowDestination>();
		check.Destination1 = Obj("d1"); check.Destination2 = Obj("d2", false);
		check.DestinationArrow1 = Obj("a1", false); check.DestinationArrow2 = Obj("a2");
		// Arrow 1 is shown while destination 1 exists and arrow 2 is hidden while destination 2 is
		// inactive; destroying destination 1 hides its arrow, checked two frames later because
		// Destroy takes effect at the end of a frame.
		Frames();
		Assert.True(check.DestinationArrow1.activeSelf); Assert.False(check.DestinationArrow2.activeSelf);
		Object.Destroy(check.Destination1);
		Frames(2);
		Assert.False(check.DestinationArrow1.activeSelf);

	}

	[Fact]
	public void TexturesScrollWithTime()
	{
		var arrow = Mesh("arrow").AddComponent<ArrowScrollingTextures>();
		var sand = Mesh("sand").AddComponent<ScrollingSandTextures>();
		var curve = Mesh("curve").AddComponent<ArrowScrollingTexturesCurve>();
		var slots = curve.GetComponent<Renderer>();
		slots.materials = new[] { new Material(), new Material() };
		var track = Mesh("track").AddComponent<ScrollingTextures>();
		track.mywheelCollider = Add<WheelCollider>("wheel");
		// After 4 s the arrow offset is (1, 1) and the sand offset -1, i.e. 0.25 and -0.25 per
		// second; on the curved arrow only the second material scrolls, and the track stays at 0
		// while its wheel's rpm is 0.
		Run(4f);
		Vector2 offset(Component c) => c.GetComponent<Renderer>().material.mainTextureOffset;
		Assert.Equal(1f, offset(arrow).x, 3); Assert.Equal(1f, offset(arrow).y, 3);
		Assert.Equal(-1f, offset(sand).y, 3);
		Assert.Equal(1f, slots.materials[1].mainTextureOffset.y, 3); Assert.Equal(0f, slots.materials[0].mainTextureOffset.y);
		Assert.Equal(0f, offset(track).y);

		// DoActivateTrigger freezes both arrows, so at 8 s they still read 1 while sand reaches
		// -2; the track at rpm -30 reads 2, which is 8 × 0.25, so its offset is set from time
		// rather than accumulated.
		arrow.DoActivateTrigger(); curve.DoActivateTrigger();
		track.mywheelCollider.rpm = -30;
		Run(4f);
		Assert.Equal(1f, offset(arrow).y, 3); Assert.Equal(1f, slots.materials[1].mainTextureOffset.y, 3);
		Assert.Equal(-2f, offset(sand).y, 3);
		Assert.Equal(2f, offset(track).y, 3);
		// At rpm 20 the track stays frozen at 2 through 12 s; rpm 21 restarts it, and a second
		// trigger resumes the arrow, both jumping straight to Time.time × 0.25.
		track.mywheelCollider.rpm = 20;
		Run(4f);
		Assert.Equal(2f, offset(track).y, 3);
		track.mywheelCollider.rpm = 21;
		arrow.DoActivateTrigger();
		Frames();
		Assert.Equal(Time.time * 0.25f, offset(track).y, 4); Assert.Equal(Time.time * 0.25f, offset(arrow).y, 4);
	}

	[Fact]
	public void SpinnersAndWheels()
	{
		// After one second the cube's yaw is 5°, the truck's 340° (that is −20°), and Rotate at
		// speed 100 reaches 160° of local yaw.
		var cube = Add<rotateCube>();
		var truck = Add<TruckRotation>();
		var turn = Add<Rotate>(); turn.speed = 100; turn.frontCamera = Obj("front");
		var wheel = Add<TruckSelWheelCollider>();
		var collider = wheel.mywheelCollider = Add<WheelCollider>();
		collider.transform.position = new Vector3(0, 1, 0); collider.rpm = 10; collider.steerAngle = 20;
		Run(1f);
		Assert.Equal(5f, cube.transform.eulerAngles.y, 2);
		Assert.Equal(340f, truck.transform.eulerAngles.y, 2);
		Assert.Equal(160f, turn.transform.localEulerAngles.y, 1);
		// The wheel follows its collider: rpm 10 is 60° of spin per second (10 × 360 / 60) on x,
		// steerAngle 20 becomes y, and its position ends 0.3 below the collider's.
		Assert.True(wheel.transform.localRotation == Quaternion.Euler(60, 20, 0));
		Near(new Vector3(0, 0.7f, 0), wheel.transform.position);
		turn.frontCamera.transform.localRotation = Quaternion.Euler(0, 30, 0);
		// Deactivating the front camera object makes Rotate reset both its own and the camera's
		// local rotation to identity on the next frame.
		turn.frontCamera.SetActive(false);
		Frames();
		Assert.True(turn.transform.localRotation == Quaternion.identity);
		Assert.True(turn.frontCamera.transform.localRotation == Quaternion.identity);
	}

	[Fact]
	public void Cameras()
	{
		var cam = Add<CameraAnim>(); cam.Target1 = Obj("target").transform;
		cam.Target1.position = new Vector3(10, 5, 0);
		var idle = Add<CameraAnim>(); // no target: it stays as it is
		Run(2f);
		// With its target at (10, 5, 0), CameraAnim yaws to 90° over two seconds while its pitch
		// stays 0.
		Assert.Equal(90f, cam.transform.eulerAngles.y, 1); Assert.Equal(0f, cam.transform.eulerAngles.x, 3);
		Assert.Equal(0f, idle.transform.eulerAngles.y);

		var main = FarZone(out var zone);
		// At the default memory the player truck sets far clip 1000 and the trailer 350; the
		// memory-band theory below shows lower values for smaller memory sizes.
		Enter(zone, "PlayerTruck");
		Assert.Equal(1000f, main.farClipPlane);
		Enter(zone, "PlayerTruckTrailer");
		Assert.Equal(350f, main.farClipPlane);

		var fly = Add<MouseFreeFly>();
		// Both axes at 1 move the fly camera 0.1 on x and z in one frame; holding LeftShift makes
		// the next frame move 1.0 on each, ten times as far.
		EngineHost.SetAxis("Horizontal", 1); EngineHost.SetAxis("Vertical", 1);
		Frames();
		Near(new Vector3(0.1f, 0, 0.1f), fly.transform.position);
		EngineHost.SetKey(KeyCode.LeftShift, true);
		Frames();
		Near(new Vector3(1.1f, 0, 1.1f), fly.transform.position);
		// Mouse X of 1 with no movement yaws the camera by 4° in one frame.
		EngineHost.SetAxis("Horizontal", 0); EngineHost.SetAxis("Vertical", 0); EngineHost.SetAxis("Mouse X", 1);
		Frames();
		Assert.Equal(4f, fly.transform.eulerAngles.y, 2);
	}

	[Fact]
	public void AnimationStepper()
	{
		var anim = Obj("model").AddComponent<Animation>();
		anim.AddClip(new AnimationClip(), "dig"); anim.AddClip(new AnimationClip(), "dump");
		Add<AnimStepper>().target = anim.gameObject;
		Frames();
		// The first click starts "dig" at time 0 and each later click adds 1/6, so four clicks
		// give 0.5 and three more give 1.0; the eighth click switches to "dump" at full weight and
		// time 0.
		for (int i = 0; i < 4; i++) Click();
		Assert.True(anim["dig"].enabled); Assert.Equal(0.5f, anim["dig"].normalizedTime, 4);
		for (int i = 0; i < 3; i++) Click();
		Assert.Equal(1f, anim["dig"].normalizedTime, 4); Assert.False(anim["dump"].enabled);
		Click();
		Assert.False(anim["dig"].enabled); Assert.Equal(0f, anim["dig"].weight);
		Assert.True(anim["dump"].enabled); Assert.Equal(1f, anim["dump"].weight); Assert.Equal(0f, anim["dump"].normalizedTime);
		// Frames alone do not move the stepped clip, so normalizedTime stays 0 until the next
		// click.
		Frames(3);
		Assert.Equal(0f, anim["dump"].normalizedTime);
	}

	[Fact]
	public void PaintColour()
	{
		var paint = new Material { color = Color.white };
		// The null entry in paintMat checks that an empty slot is tolerated; only renderers whose
		// shared material is the listed paint get the wanted colour.
		var chosen = Add<ColorChanger>("truck"); chosen.randomcolor = false; chosen.wantedColor = Color.blue; chosen.paintMat = new[] { null, paint };
		var body = Mesh("body", paint, chosen.gameObject);
		var glass = Mesh("glass", null, chosen.gameObject);
		var random = Add<ColorChanger>("random"); random.paintMat = new[] { paint };
		var randomBody = Mesh("body", paint, random.gameObject);
		Frames();
		Assert.Equal(Color.blue, body.GetComponent<Renderer>().material.color);
		Assert.Equal(Color.white, glass.GetComponent<Renderer>().material.color);
		// The shared paint asset stays white, so the tint goes to each renderer's own material,
		// and the glass with a different material is untouched.
		Assert.Equal(Color.white, paint.color);
		// A random ColorChanger chooses its own wantedColor and applies it to its painted child.
		Assert.Equal(random.wantedColor, randomBody.GetComponent<Renderer>().material.color);
		Assert.NotEqual(Color.red, random.wantedColor);
		// Change re-applies wantedColor on demand, not only at start.
		chosen.wantedColor = Color.green; chosen.Change();
		Assert.Equal(Color.green, body.GetComponent<Renderer>().material.color);
		Assert.Equal(Color.white, glass.GetComponent<Renderer>().material.color);
	}

	[Fact]
	public void FrameRate()
	{
		var text = Add<Text>("fps");
		var hud = Add<HUDFPS>();
		// The HUD's text field is private, so it is set by reflection before the first frame reads
		// it.
		typeof(HUDFPS).GetField("_fpsText", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(hud, text);
		Add<FpsCounter>();
		Run(0.2f);
		// With the default frame step both counters report 50 frames per second after 0.2 s:
		// FpsCounter through a GUI label and HUDFPS through its Text.
		Assert.Equal(new[] { "FPS :50" }, EngineHost.GuiLabels);
		Assert.Equal("FPS: 50", text.text);
		// With timeScale 0 and 0.05 s frames the HUD text keeps 50 for 0.8 s and then updates to
		// 20 (1 / 0.05), so it measures unscaled frame time on its own interval.
		Time.timeScale = 0;
		Run(0.8f, 0.05f);
		Assert.Equal("FPS: 50", text.text);
		Run(0.1f, 0.05f);
		Assert.Equal("FPS: 20", text.text);
	}

	[Fact]
	public void FpsCounterShowsPauseWhenTimeIsScaled()
	{
		Add<FpsCounter>();
		Run(0.2f);
		// Any timeScale other than 1 makes FpsCounter show "Pause" in place of the rate; back at 1
		// with 0.04 s frames it reports 25.
		Time.timeScale = 0.5f;
		Run(1f);
		Assert.Equal(new[] { "Pause" }, EngineHost.GuiLabels);
		Time.timeScale = 1;
		Run(1f, 0.04f);
		Assert.Equal(new[] { "FPS :25" }, EngineHost.GuiLabels);
	}

	[Fact]
	public void TimedMessages()
	{
		var banner = Add<DestroyObject>();
		var video = Add<DisableVideoDialogue>();
		var msg = Add<DisplayMsg>(); msg.MsgShow = Obj("message");
		Frames();
		// DisplayMsg hides its message at start and ignores the trailer tag; only "PlayerTruck"
		// shows it, after which the DisplayMsg no longer exists.
		Assert.False(msg.MsgShow.activeSelf);
		Enter(msg, "PlayerTruckTrailer");
		Frames();
		Assert.False(msg.MsgShow.activeSelf); Assert.True(msg != null);
		Enter(msg, "PlayerTruck");
		Frames();
		Assert.True(msg.MsgShow.activeSelf); Assert.True(msg == null);
		// DisableVideoDialogue hides its object about five seconds after it is enabled, and the
		// DestroyObject banner is gone by about 6.5 s.
		Run(4.8f);
		Assert.True(video.gameObject.activeSelf);
		Run(0.2f);
		Assert.False(video.gameObject.activeSelf); Assert.True(banner != null);
		Run(1.5f);
		Assert.True(banner == null);
		// Re-enabling the video dialogue restarts its five-second timer.
		video.gameObject.SetActive(true);
		Run(4.9f);
		Assert.True(video.gameObject.activeSelf);
		Run(0.2f);
		Assert.False(video.gameObject.activeSelf);
	}

	[Fact]
	public void OneObjectAcrossScenes()
	{
		// The singleton keeps its instance in a static field, so it is cleared here so that an
		// earlier test cannot leave one behind.
		typeof(GmeObjNotDesScriptt).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		var kept = Add<GmeObjNotDesScriptt>("sound");
		var other = Obj("level");
		Frames();
		// Loading scene 3 removes the ordinary object but keeps the marked one; a second copy
		// created afterwards destroys itself, and Instance stays the first.
		Application.LoadLevel(3);
		Frames();
		Assert.Equal(3, EngineHost.BuildIndex);
		Assert.True(other == null); Assert.True(kept != null);
		var copy = Add<GmeObjNotDesScriptt>("sound");
		Frames();
		Assert.True(copy == null); Assert.True(kept != null);
		Assert.Same(kept, GmeObjNotDesScriptt.Instance);
	}

	[Fact]
	public void AnalyticsEvents()
	{
		// Spaces in the event text become underscores before it is logged.
		CustomAnalytics.eventMessage("start Level 3");
		Assert.Equal(new[] { "start_Level_3" }, Firebase.Analytics.FirebaseAnalytics.LoggedEvents);
	}

	[Theory]
	[InlineData(3072, 250f)]
	[InlineData(2048, 150f)]
	public void CameraFarIncreaseMemoryBands(int memory, float far)
	{
		// Memory is set before the trigger is built: 3072 gives the trailer a far clip of 250, and
		// 2048 gives 150.
		EngineHost.SetMemory(memory);
		var main = FarZone(out var zone);
		Enter(zone, "PlayerTruckTrailer");
		Assert.Equal(far, main.farClipPlane);
	}
}
