/*
 * Tests for the radio demo's user interface, audio filter panel, spectrum visualizers and random
 * motion helpers. Each test builds its scene from nothing with the SceneTest helpers. A builder
 * method stores the objects it creates in fields so that the assertions can read them afterwards.
 * The order in every test is the same: build, run one frame so the components start, call the GUI
 * methods, then advance time with Frames or Run before checking the result.
 */
using Crosstales.Radio;
using Crosstales.Radio.Demo;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RadioTests : SceneTest
{
	/// <summary>
	/// These fields are filled by OneStation, so tests can check button visibility, image colour
	/// and the elapsed label after each step.
	/// </summary>
	GameObject play, stop;
	RadioPlayer radio;
	Image main;
	Text elapsed;

	/// <summary>
	/// The Url defaults to "u". Passing null makes the first Play fail. The closing Frames() runs
	/// one 0.02 s frame so the components initialise before the test acts.
	/// </summary>
	GUIPlayRadio OneStation(string url = "u")
	{
		radio = Add<RadioPlayer>("Player");
		radio.Station = new RadioStation { Name = "S", Url = url };
		var gui = Add<GUIPlayRadio>();
		gui.Radio = radio;
		gui.PlayButton = play = Obj("Play");
		gui.StopButton = stop = Obj("Stop");
		gui.MainImage = main = Add<Image>();
		gui.Elapsed = elapsed = Add<Text>();
		Frames();
		return gui;
	}

	// A stream failing while it plays (the stand-in reports a missing Url on Play as the error, on
	// its next Update).
	void Fail(GUIPlayRadio gui) { radio.Station.Url = null; gui.Play(); radio.Station.Url = "u"; Frames(); }

	[Fact]
	public void OneRadioStation()
	{
		var gui = OneStation();
		Assert.True(play.activeSelf); Assert.False(stop.activeSelf); Assert.Equal("stopped", elapsed.text);
		gui.Play();
		Assert.False(play.activeSelf); Assert.True(stop.activeSelf);
		Assert.Equal((Color)gui.PlayColor, main.color);
		Assert.Equal("Buffer: 100%", elapsed.text);
		// 65 seconds in 0.5 s steps is 130 frames, and the label must read 65 s as minutes and
		// seconds.
		Run(65, 0.5f);
		Assert.Equal("01:05", elapsed.text);
		// The Frames() call gives the GUI one update in which to show the stopped state.
		gui.Stop(); Frames();
		Assert.True(play.activeSelf); Assert.False(stop.activeSelf);
		Assert.Equal(Color.white, main.color); Assert.Equal("stopped", elapsed.text);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void Radio_ErrorRetriedOnlyAfterAudioStarted(bool started)
	{
		// With started true, the station plays for one frame and then fails mid-stream. With
		// false, the Url is null at Play and is restored before the frame, so the failure comes
		// before any audio.
		var gui = OneStation(started ? "u" : null);
		if (started) { gui.Play(); Frames(); Fail(gui); }
		else { gui.Play(); radio.Station.Url = "u"; Frames(); }
		Assert.True(play.activeSelf); Assert.Equal("stopped", elapsed.text);
		// After 0.3 s, which is 15 frames, only the stream that had started is playing again with
		// Stop shown.
		Run(0.3f);
		Assert.Equal(started, radio.Playback());
		Assert.Equal(started, stop.activeSelf);
	}

	[Theory]
	[InlineData(1f, false)]
	[InlineData(31f, true)]
	public void Radio_GivesUpAfterRetriesUnlessARunPassed30s(float run, bool retried)
	{
		var gui = OneStation();
		// With one retry allowed, the first failure is expected to be recovered within 0.3 s.
		gui.Retries = 1;
		gui.Play();
		Frames(); Fail(gui); Run(0.3f);
		Assert.True(radio.Playback());
		// The second failure is retried only when 31 s of play came between the two failures, not
		// after just 1 s.
		Run(run); Fail(gui); Run(0.3f);
		Assert.Equal(retried, radio.Playback());
		Assert.Equal(!retried, play.activeSelf);
	}

	GUIAudioFilter filter;
	Text station;
	Button playBtn;
	GameObject stopBtn, stationText;
	/// <summary>
	/// Two distinct sprite instances let Assert.Same tell which one the play button shows.
	/// </summary>
	Sprite next = new Sprite(), radioSprite = new Sprite();

	/// <summary>
	/// The single player carries an AudioSource and a low-pass filter for the filter panel to act
	/// on. When online is false, reachability is set before any component is created.
	/// </summary>
	GUIPlayRandomRadio RandomScene(bool online = true)
	{
		if (!online) EngineHost.SetReachability(NetworkReachability.NotReachable);
		radio = Add<RadioPlayer>("Player");
		radio.Station = new RadioStation { Name = "Jazz", Url = "u" };
		radio.gameObject.AddComponent<AudioSource>();
		radio.gameObject.AddComponent<AudioLowPassFilter>();
		var manager = Add<RadioManager>();
		manager.Players = new[] { radio };
		var gui = Add<GUIPlayRandomRadio>();
		gui.Manager = manager;
		gui.Filter = filter = Filter();
		gui.MainImage = main = Add<Image>();
		gui.Station = station = Add<Text>();
		gui.NextSprite = next; gui.RadioSprite = radioSprite;
		gui.PlayBtn = playBtn = Add<Button>();
		// This Image is added so the test can read playBtn.image.overrideSprite.
		playBtn.gameObject.AddComponent<Image>();
		gui.StopBtn = stopBtn = Obj("StopBtn");
		gui.RadioStationText = stationText = Obj("StationText");
		gui.RadioStationBackground = Obj("StationBack");
		Frames();
		return gui;
	}

	/// <summary>
	/// The filter panel gets its five value labels only; callers attach whatever audio components
	/// they need.
	/// </summary>
	static GUIAudioFilter Filter()
	{
		var f = Add<GUIAudioFilter>();
		f.Distortion = Add<Text>(); f.Lowpass = Add<Text>(); f.Highpass = Add<Text>();
		f.Volume = Add<Text>(); f.Pitch = Add<Text>();
		return f;
	}

	[Fact]
	public void RandomRadioWithEffects()
	{
		var gui = RandomScene();
		Assert.False(stopBtn.activeSelf); Assert.Equal("Radio Station", station.text);
		// These settings are made before Play. The test expects them to land on the radio's
		// AudioSource and low-pass filter once it plays.
		filter.VolumeChanged(0.4f); filter.LowPassFilterEnabled(true); filter.LowPassFilterChanged(800);
		gui.Play();
		Assert.True(radio.Playback());
		Assert.Equal("Jazz", station.text);
		Assert.True(stopBtn.activeSelf); Assert.True(stationText.activeSelf);
		Assert.Same(next, playBtn.image.overrideSprite);
		Assert.Equal((Color)gui.PlayColor, main.color);
		var source = radio.GetComponent<AudioSource>();
		var lowPass = radio.GetComponent<AudioLowPassFilter>();
		Assert.Same(source, filter.Source);
		Assert.Equal(0.4f, source.volume); Assert.True(lowPass.enabled); Assert.Equal(800, lowPass.cutoffFrequency);
		gui.Stop(); Frames();
		Assert.False(radio.Playback());
		Assert.Equal("Radio Station", station.text); Assert.False(stopBtn.activeSelf); Assert.False(stationText.activeSelf);
		Assert.Same(radioSprite, playBtn.image.overrideSprite); Assert.Equal(Color.white, main.color);
	}

	[Fact]
	public void RandomRadio_StationWithoutUrlFirstIsReplaced()
	{
		var gui = RandomScene();
		var bad = Add<RadioPlayer>("Bad");
		bad.Station = new RadioStation { Name = "Dead" };
		// The player without a Url comes first. Its name shows at once, and within 1 s the GUI has
		// moved on to the Jazz player.
		gui.Manager.Players = new[] { bad, radio };
		gui.Play();
		Assert.Equal("Dead", station.text);
		Run(1f);
		Assert.True(radio.Playback()); Assert.Equal("Jazz", station.text);
	}

	// Next while the one station plays: it stays subscribed once, so its failure is handled once.
	[Fact]
	public void RandomRadio_NextKeepsOneSubscription()
	{
		var gui = RandomScene();
		// Play is pressed a second time while the only station is already playing.
		gui.Play(); Frames(); gui.Play();
		// Console output is captured so the failure's log lines can be counted, and it is restored
		// before asserting.
		var log = new System.IO.StringWriter(); var console = System.Console.Out;
		System.Console.SetOut(log);
		radio.Station.Url = null; radio.Play(); radio.Station.Url = "u"; Frames();
		System.Console.SetOut(console);
		Assert.Single(log.ToString().Split('\n'), line => line.Contains("Error occoured"));
	}

	[Fact]
	public void RandomRadio_OfflineDoesNothing()
	{
		// Offline, the play button starts disabled and Play changes neither playback nor labels.
		var gui = RandomScene(false);
		Assert.False(playBtn.enabled);
		gui.Play(); Frames();
		Assert.False(radio.Playback());
		Assert.Equal("Radio Station", station.text); Assert.False(stopBtn.activeSelf);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void RandomRadio_ErrorRetriesUnlessDisabled(bool disable)
	{
		var gui = RandomScene();
		// The radio is stopped directly first. Then a Play with no Url produces a failure on the
		// next frame.
		gui.Play(); radio.Stop(); Frames();
		radio.Station.Url = null; gui.Play(); radio.Station.Url = "u"; Frames();
		if (disable) gui.enabled = false;
		// 0.2 s is 10 frames. A disabled GUI must not bring playback back.
		Run(0.2f);
		Assert.Equal(!disable, radio.Playback());
	}

	[Fact]
	public void AudioFilter_ResetRestoresDefaultsAndLabels()
	{
		var f = Filter();
		var go = f.gameObject;
		f.Source = go.AddComponent<AudioSource>();
		f.ReverbFilter = go.AddComponent<AudioReverbFilter>();
		f.ChorusFilter = go.AddComponent<AudioChorusFilter>();
		f.DistortionFilter = go.AddComponent<AudioDistortionFilter>();
		f.HighPassFilter = go.AddComponent<AudioHighPassFilter>();
		Frames();
		// Volume 0.754 is shown with two decimals as "0.75". Dropdown index 3 is expected to
		// select the Room preset.
		f.ReverbFilterDropdownChanged(3); f.PitchChanged(1.5f); f.VolumeChanged(0.754f); f.ChorusFilterEnabled(true);
		f.DistortionFilterEnabled(true); f.DistortionFilterChanged(0.9f); f.HighPassFilterChanged(700); f.LowPassFilterChanged(300);
		Assert.Equal("0.75", f.Volume.text); Assert.Equal(AudioReverbPreset.Room, f.ReverbFilter.reverbPreset);
		// The Lowpass label is expected to read "5000" after reset even though no low-pass filter
		// is attached here.
		f.ResetFilters();
		Assert.Equal(AudioReverbPreset.Off, f.ReverbFilter.reverbPreset);
		Assert.Equal(1f, f.Source.pitch); Assert.Equal(1f, f.Source.volume);
		Assert.False(f.ChorusFilter.enabled); Assert.False(f.DistortionFilter.enabled);
		Assert.Equal(0.5f, f.DistortionFilter.distortionLevel); Assert.Equal(5000f, f.HighPassFilter.cutoffFrequency);
		Assert.Equal(new[] { "1.00", "1.00", "0.50", "5000", "5000" },
			new[] { f.Pitch.text, f.Volume.text, f.Distortion.text, f.Lowpass.text, f.Highpass.text });
	}

	/// <summary>
	/// turn becomes the bar row's EndRotation; it stays zero unless a test sets it first.
	/// </summary>
	AudioVisualizer bars;
	SpectrumVisualizer spectrum;
	Vector3 turn;

	/// <summary>
	/// Both visualizers share one analyzer with 8 samples and one bar prefab. The spectrum values
	/// are set before anything is built, and one frame creates the bars.
	/// </summary>
	void Spectrum(params float[] s)
	{
		EngineHost.SetSpectrum(s);
		var fft = Add<FFTAnalyzer>();
		fft.Samples = new float[8];
		var prefab = Obj("Bar");
		prefab.AddComponent<MeshRenderer>();
		bars = Obj("Bars").AddComponent<LineRenderer>().gameObject.AddComponent<AudioVisualizer>();
		bars.Analyzer = fft; bars.VisualPrefab = prefab; bars.EndRotation = turn;
		spectrum = Add<SpectrumVisualizer>();
		spectrum.Analyzer = fft; spectrum.VisualPrefab = prefab;
		Frames();
	}

	/// <summary>
	/// This returns the world height of the AudioVisualizer's i-th bar.
	/// </summary>
	float Bar(int i) { return bars.transform.GetChild(i).position.y; }

	[Fact]
	public void SpectrumBars()
	{
		Spectrum(0.1f, 0.2f, 0f, 5f);
		Assert.Equal(4, bars.transform.childCount); Assert.Equal(4, spectrum.transform.childCount);
		// Samples 0.1, 0.2 and 5 are expected to give heights 25, 50.2 and 240. The fourth bar
		// sits at x = 3.
		Assert.Equal(25f, Bar(0), 3); Assert.Equal(0.2f * (250 + 1), Bar(1), 3); Assert.Equal(240f, Bar(3), 3);
		Assert.Equal(3f, bars.transform.GetChild(3).position.x, 3);
		var s1 = spectrum.transform.GetChild(1);
		// The second spectrum bar is 0.075 wide and deep and 14 high, and it sits at x = 0.075.
		Assert.Equal(new Vector3(0.075f, 14f, 0.075f), s1.localScale);
		Assert.Equal(0.075f, s1.position.x, 4);
		Assert.Equal(new Color(0, 1, 1), spectrum.transform.GetChild(2).GetComponent<Renderer>().material.color);
		Assert.Equal(Color.red, spectrum.transform.GetChild(0).GetComponent<Renderer>().material.color);
	}

	[Fact]
	public void Spectrum_BarsFallByGravityWhenLower()
	{
		Spectrum(0.1f, 0f, 0f, 0f);
		EngineHost.SetSpectrum(new[] { 0.01f });
		Frames();
		// When the sample drops to 0.01, the bar falls 0.3 per frame instead of jumping. One frame
		// takes it from 25 to 24.7, while the line's first point is at 2.5.
		Assert.Equal(25f - 0.3f, Bar(0), 3);
		Assert.Equal(2.5f, bars.GetComponent<LineRenderer>().points[0].y, 3);
		Frames(10);
		// Eleven frames in all give 11 × 0.3 = 3.3 below the start.
		Assert.Equal(25f - 3.3f, Bar(0), 3);
		EngineHost.SetSpectrum(new[] { 0.2f });
		Frames();
		// A higher sample of 0.2 lifts the bar straight to 50 within one frame.
		Assert.Equal(50f, Bar(0), 3);
	}

	[Fact]
	public void Spectrum_TurnedRowHoldsBarsWhileSamplesHold()
	{
		// The row is turned 90 degrees about y, and the heights must not drift over three frames
		// while the samples stay the same.
		turn = new Vector3(0, 90, 0);
		Spectrum(0.1f, 0.2f, 0.3f, 0.4f);
		float[] heights = { Bar(0), Bar(1), Bar(2), Bar(3) };
		Frames(3);
		for (int i = 0; i < 4; i++) Assert.Equal(heights[i], Bar(i), 3);
	}

	[Fact]
	public void RandomMotionAndScroll()
	{
		var rot = Add<RandomRotator>();
		// The 5 s change interval keeps the speed fixed during the 0.95 s run, so the rotation
		// stays about x and within 20 × 0.95 = 19 degrees.
		rot.Speed = new Vector3(-20, 0, 0); rot.ChangeInterval = new Vector2(5, 5);
		var scale = Add<RandomScaler>();
		// The scale is uniform, and with minimum 2 and this maximum the test expects every axis to
		// land between 2 and 3.
		scale.Uniform = true; scale.ScaleMin = new Vector3(2, 2, 2); scale.ScaleMax = new Vector3(-3, 5, 5);
		scale.ChangeInterval = new Vector2(1, 1);
		var scroll = Add<ScrollRect>();
		Add<ScrollRectHandler>().Scroll = scroll;
		var social = Add<SocialTestt>();
		Add<Text>("A", social.gameObject); Add<Text>("B", social.gameObject);
		// This Text sits on an inactive child, and the assertion expects only the two active
		// labels to be collected.
		Obj("Hidden", false, social.gameObject).AddComponent<Text>();
		Run(0.95f);
		var e = rot.transform.localEulerAngles;
		Assert.NotEqual(Quaternion.identity, rot.transform.localRotation);
		Assert.Equal(0f, e.y, 3); Assert.Equal(0f, e.z, 3);
		Assert.True(Quaternion.Angle(Quaternion.identity, rot.transform.localRotation) <= 20 * 0.95f + 1e-3f);
		var s = scale.transform.localScale;
		Assert.Equal(s.x, s.y); Assert.Equal(s.x, s.z);
		Assert.InRange(s.x, 2f, 3f);
		// The scroll sensitivity is expected to be 40 on Windows and 1 everywhere else.
		Assert.Equal(System.OperatingSystem.IsWindows() ? 40f : 1f, scroll.scrollSensitivity);
		Assert.Equal(2, social.txts.Length);
	}
}
