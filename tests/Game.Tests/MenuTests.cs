/*
 * Covers the menu scripts: level locks, store purchase state, cash display, the colour shop,
 * control and quality choices, truck and trailer models, and language selection. Each helper
 * builds just the objects a script reads and sets the PlayerPrefs it loads. It then runs frames so
 * those scripts pick them up. Tests call the scripts' button methods and check saved prefs, shown
 * objects, button interactability and sprites.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
	/// <summary>
	/// Makes n objects named name1 to nameN, so index k holds name(k+1).
	/// </summary>
	static GameObject[] Many(string name, int n, bool active = true)
	{
		return Enumerable.Range(1, n).Select(i => Obj(name + i, active)).ToArray();
	}

	static T With<T>(GameObject go) where T : Component, new() { return go.AddComponent<T>(); }

	/// <summary>
	/// Gives every public GameObject field of LevelUnlock its own object, so each lock can be
	/// checked.
	/// </summary>
	static LevelUnlock Locks()
	{
		var u = Add<LevelUnlock>();
		foreach (var f in typeof(LevelUnlock).GetFields().Where(f => f.FieldType == typeof(GameObject)))
			f.SetValue(u, Obj(f.Name));
		return u;
	}

	[Fact]
	public void LevelLocks()
	{
		// UnlockedLevel2 hides LockLevel2 and UnlockedLevel18 hides the city-rescue lock; levels
		// without a pref stay locked.
		PlayerPrefs.SetInt("UnlockedLevel2", 1);
		PlayerPrefs.SetInt("UnlockedLevel18", 1);
		var u = Locks();
		Frames(2);
		Assert.False(u.LockLevel2.activeSelf);
		Assert.False(u.LockCityRescueMode.activeSelf);
		Assert.True(u.LockLevel3.activeSelf);
		Assert.True(u.LockLevel31.activeSelf);
	}

	[Fact]
	public void UnlockAllLevelUnlocksEveryLock()
	{
		// UnlockAllLevel alone hides every lock.
		PlayerPrefs.SetInt("UnlockAllLevel", 1);
		var u = Locks();
		Frames(2);
		var locks = typeof(LevelUnlock).GetFields().Select(f => (GameObject)f.GetValue(u));
		Assert.All(locks, l => Assert.False(l.activeSelf));
	}

	static CoinStoreManager Store()
	{
		var s = Add<CoinStoreManager>();
		s.noAdsBtn = Add<Button>(); s.unlockAllTrucksBtn = Add<Button>(); s.unlockAllLevelsBtn = Add<Button>(); s.unlockAllLevelsAndTruckBtn = Add<Button>();
		s.noAdsPurchasedText = Obj("t1", false); s.unlockAllTrucksPurchasedText = Obj("t2", false);
		s.unlockAllLevelsPurchasedText = Obj("t3", false); s.unlockAllLevelsAndTrucksPurchasedText = Obj("t4", false);
		return s;
	}

	[Fact]
	public void StorePurchasedState()
	{
		var s = Store();
		Frames(2);
		Assert.False(s.noAdsPurchasedText.activeSelf);
		Assert.True(s.noAdsBtn.interactable);
		// The no-ads state is re-read on later frames, so setting NoAdsPurchase after start shows
		// its purchased text and disables its button without touching the others.
		PlayerPrefs.SetInt("NoAdsPurchase", 1);
		Frames();
		Assert.True(s.noAdsPurchasedText.activeSelf);
		Assert.False(s.noAdsBtn.interactable);
		Assert.True(s.unlockAllLevelsBtn.interactable);
	}

	[Fact]
	public void StoreUnpaidUntilEveryFlagOfAPurchaseIsSet()
	{
		var s = Store();
		// Unlock-all-trucks counts as bought only when Car2 to Car5 are all unlocked, and the
		// combined pack only when that and UnlockAllLevel both hold; with Car5 missing, both stay
		// for sale.
		PlayerPrefs.SetInt("UnlockAllLevel", 1);
		for (int c = 2; c <= 4; c++) PlayerPrefs.SetInt("Car" + c + "Unlocked", 1);
		Frames(2);
		Assert.True(s.unlockAllLevelsPurchasedText.activeSelf);
		Assert.False(s.unlockAllLevelsBtn.interactable);
		Assert.False(s.unlockAllTrucksPurchasedText.activeSelf);
		Assert.True(s.unlockAllTrucksBtn.interactable);
		Assert.False(s.unlockAllLevelsAndTrucksPurchasedText.activeSelf);
		Assert.True(s.unlockAllLevelsAndTruckBtn.interactable);
		Assert.True(s.noAdsBtn.interactable);
		PlayerPrefs.SetInt("Car5Unlocked", 1);
		Frames();
		Assert.False(s.unlockAllTrucksBtn.interactable);
		Assert.True(s.unlockAllLevelsAndTrucksPurchasedText.activeSelf);
	}

	[Fact]
	public void CashShown()
	{
		PlayerPrefs.SetInt("Cash", 750);
		var c = Add<CoinsManager>();
		c.cashTxt = Add<Text>();
		Frames();
		Assert.Equal("750", c.cashTxt.text);
	}

	// One colour panel (buttons B1..B6 in slots, each with a label and a lock) for the selected truck.
	static MyColorPicker Paint(int cash)
	{
		PlayerPrefs.SetInt("Cash", cash);
		// Truck index 0 is the one recoloured by picks.
		MyMenu.i = 0;
		var p = Add<MyColorPicker>();
		p.truck = Many("Truck", 5);
		foreach (var t in p.truck) With<MeshRenderer>(t).sharedMaterial = new Material();
		var panel = Obj("Panel");
		// Thirty locks are filled, but only the first six sit under real buttons B1 to B6; slots
		// are 100 apart on x, and each button's red channel is k/10, so B2 is (0.1, 0, 0).
		p.locks = new GameObject[30];
		for (int k = 0; k < 30; k++)
		{
			if (k >= 6) { p.locks[k] = Obj("Lock"); continue; }
			var slot = Obj("Slot" + k, true, panel);
			With<RectTransform>(slot).anchoredPosition = new Vector2(100 * k, 50);
			var b = Obj("B" + (k + 1), true, slot);
			With<Image>(b).color = new Color(k / 10f, 0, 0, 1);
			With<Text>(Obj("Label", true, b)).text = "BUY";
			p.locks[k] = Obj("Lock", true, b);
		}
		GameObject[] sel = Many("Sel", 5), txt = Many("SelText", 5);
		foreach (var g in sel.Concat(txt)) With<RectTransform>(g);
		(p.colorSel, p.colorSel2, p.colorSel3, p.colorSel4, p.colorSel5) = (sel[0], sel[1], sel[2], sel[3], sel[4]);
		(p.slecetedText, p.slecetedText2, p.slecetedText3, p.slecetedText4, p.slecetedText5) = (txt[0], txt[1], txt[2], txt[3], txt[4]);
		p.notEnoughCashText = Obj("NotEnough", false);
		p.cashText = Add<Text>("Cash");
		Frames();
		return p;
	}

	static GameObject B(int n) { return GameObject.Find("B" + n); }
	static string Label(int n) { return B(n).transform.Find("Label").GetComponent<Text>().text; }

	[Fact]
	public void PaintShop()
	{
		var p = Paint(250);
		Assert.True(p.colorSel.activeSelf);
		Assert.False(p.colorSel2.activeSelf);
		// Colour 1 costs 200 of the 250 cash, leaving 50 in prefs and on screen, hiding lock 1 and
		// relabelling B2 "UNLOCKED".
		p.BuyColor(1);
		Assert.Equal(50, PlayerPrefs.GetInt("Cash"));
		Assert.Equal("50", p.cashText.text);
		Assert.False(p.locks[1].activeSelf);
		Assert.Equal("UNLOCKED", Label(2));
		// Picking B2 paints truck 0 its colour and moves the selector to the slot's x of 100, with
		// y -20 for the selector and 338 for its text.
		p.PickColorOnClick(B(2));
		Assert.Equal(new Color(0.1f, 0, 0, 1), p.truck[0].GetComponent<Renderer>().sharedMaterial.color);
		Assert.Equal(new Vector2(100, -20), p.colorSel.GetComponent<RectTransform>().anchoredPosition);
		Assert.Equal(new Vector2(100, 338), p.slecetedText.GetComponent<RectTransform>().anchoredPosition);
		Assert.False(p.notEnoughCashText.activeSelf);
	}

	[Fact]
	public void BuyWithTooLittleCashOrTwiceChangesNothing()
	{
		var p = Paint(150);
		// With 150 cash colour 1 is not bought, and its flag under the key "1" stays 0; buying
		// colour 0 twice from 250 ends at 150, so only the first call charges.
		p.BuyColor(1);
		Assert.Equal(150, PlayerPrefs.GetInt("Cash"));
		Assert.True(p.locks[1].activeSelf);
		Assert.Equal("BUY", Label(2));
		Assert.Equal(0, PlayerPrefs.GetInt("1"));
		PlayerPrefs.SetInt("Cash", 250);
		p.BuyColor(0);
		p.BuyColor(0);
		Assert.Equal(150, PlayerPrefs.GetInt("Cash"));
		Assert.Equal("150", p.cashText.text);
	}

	[Fact]
	public void LockedColourShowsNotEnoughCash()
	{
		var p = Paint(0);
		// A locked colour with no cash shows the warning and changes neither the paint nor the
		// selector.
		p.PickColorOnClick(B(3));
		Assert.True(p.notEnoughCashText.activeSelf);
		Assert.Equal(Color.white, p.truck[0].GetComponent<Renderer>().sharedMaterial.color);
		Assert.Equal(new Vector2(0, 0), p.colorSel.GetComponent<RectTransform>().anchoredPosition);
	}

	[Fact]
	public void BoughtColoursStayUnlockedOnNextStart()
	{
		var first = Paint(1000);
		first.BuyColor(0);
		first.BuyColor(5);
		// Purchases are saved in PlayerPrefs, so a picker built after a scene load shows colours 0
		// and 5 unlocked while the rest stay locked.
		Application.LoadLevel(1);
		Frames();
		var p = Paint(0);
		Assert.False(p.locks[0].activeSelf);
		Assert.False(p.locks[5].activeSelf);
		Assert.True(p.locks[1].activeSelf);
	}

	static MyGameManager Controls()
	{
		var m = Add<MyGameManager>();
		// Trucks start hidden so the test can see which one the manager turns on.
		m.truck = Many("Truck", 5, false);
		m.selectorImage = new Sprite(); m.normalImage = new Sprite();
		m.steering = Add<Image>("Steering").gameObject; m.arrow = Add<Image>("Arrow").gameObject;
		m.tilt = Add<Image>("Tilt").gameObject; m.joyStick = Add<Image>("Joy").gameObject;
		return m;
	}

	static Sprite Sp(GameObject g) { return g.GetComponent<Image>().sprite; }

	[Fact]
	public void ControlsAndQuality()
	{
		EngineHost.SetBuildIndex(2);
		// TruckSelected counts from 1, so 3 shows only truck[2]; ControlSelect 2 marks the tilt
		// button with the selector sprite.
		PlayerPrefs.SetInt("TruckSelected", 3);
		PlayerPrefs.SetInt("ControlSelect", 2);
		var m = Controls();
		Frames();
		Assert.True(m.truck[2].activeSelf);
		Assert.Equal(1, m.truck.Count(t => t.activeSelf));
		Assert.Same(m.selectorImage, Sp(m.tilt));
		// SetControls saves the choice, moves the selector sprite and sets RCC's controller, with
		// 3 giving Joystick.
		m.SetControls(3);
		Assert.Equal(3, PlayerPrefs.GetInt("ControlSelect"));
		Assert.Same(m.selectorImage, Sp(m.joyStick));
		Assert.Same(m.normalImage, Sp(m.tilt));
		Assert.Equal(RCC_Settings.MobileController.Joystick, RCC.MobileController);
	}

	[Theory]
	[InlineData(0, RCC_Settings.MobileController.SteeringWheel)]
	[InlineData(1, RCC_Settings.MobileController.TouchScreen)]
	[InlineData(2, RCC_Settings.MobileController.Gyro)]
	public void SetControls(int choice, RCC_Settings.MobileController expected)
	{
		RCC.MobileController = RCC_Settings.MobileController.Joystick;
		var m = Controls();
		Frames();
		m.SetControls(choice);
		Assert.Equal(choice, PlayerPrefs.GetInt("ControlSelect"));
		Assert.Equal(expected, RCC.MobileController);
		var buttons = new[] { m.steering, m.arrow, m.tilt, m.joyStick };
		// Exactly one of steering, arrow, tilt and joystick carries the selector sprite, and it is
		// the chosen one.
		Assert.Equal(new[] { choice }, Enumerable.Range(0, 4).Where(k => Sp(buttons[k]) == m.selectorImage));
	}

	[Theory]
	[InlineData(1000, 0)]
	[InlineData(1500, 0)]
	[InlineData(3000, 1)]
	[InlineData(6000, 2)]
	public void QualityByMemory(int megabytes, int level)
	{
		EngineHost.SetMemory(megabytes);
		// Quality starts at 5 so the change shows: memory up to 1500 gives level 0, 3000 gives 1
		// and 6000 gives 2.
		QualitySettings.SetQualityLevel(5);
		Controls();
		Frames();
		Assert.Equal(level, QualitySettings.qualityLevel);
	}

	[Fact]
	public void TruckModelShown()
	{
		var menu = Add<MenuZZ>();
		// TruckSelectionCounter counts from 1 and is read each frame, so changing it from 3 to 5
		// switches the model shown.
		menu.TruckSelectionCounter = 3;
		var sel = Add<TruckSel>();
		sel.MainMenuScript = menu;
		var m = Many("Model", 5);
		(sel.TruckModel1, sel.TruckModel2, sel.TruckModel3, sel.TruckModel4, sel.TruckModel5) = (m[0], m[1], m[2], m[3], m[4]);
		Frames();
		Assert.Equal(new[] { false, false, true, false, false }, m.Select(t => t.activeSelf));
		menu.TruckSelectionCounter = 5;
		Frames();
		Assert.Equal(new[] { false, false, false, false, true }, m.Select(t => t.activeSelf));

		// The trailer follows the saved TruckSelected, so 2 shows the second trailer.
		PlayerPrefs.SetInt("TruckSelected", 2);
		var tr = Add<TrailerModelSel>();
		var n = Many("Trailer", 5);
		(tr.TruckModel1, tr.TruckModel2, tr.TruckModel3, tr.TruckModel4, tr.TruckModel5) = (n[0], n[1], n[2], n[3], n[4]);
		Frames();
		Assert.Equal(new[] { false, true, false, false, false }, n.Select(t => t.activeSelf));
	}

	static LanguageChanger Languages(int saved)
	{
		PlayerPrefs.SetInt("Language", saved);
		var l = Add<LanguageChanger>();
		l.nextBtn = Add<Button>("Next"); l.prevBtn = Add<Button>("Prev");
		// Seven language objects start hidden; the saved index decides which one is shown at
		// start.
		l.langs = Many("Lang", 7, false);
		Frames();
		return l;
	}

	[Fact]
	public void Language()
	{
		var l = Languages(0);
		Assert.True(l.langs[0].activeSelf);
		// NextLang moves to index 1, saves it, enables both buttons and sets isCheck; PeviousLang
		// back at 0 disables the previous button.
		l.NextLang();
		Assert.Equal(new[] { 1 }, Enumerable.Range(0, 7).Where(k => l.langs[k].activeSelf));
		Assert.Equal(1, PlayerPrefs.GetInt("Language"));
		Assert.True(l.prevBtn.interactable && l.nextBtn.interactable && LanguageChanger.isCheck);
		l.PeviousLang();
		Assert.Equal(new[] { 0 }, Enumerable.Range(0, 7).Where(k => l.langs[k].activeSelf));
		Assert.Equal(0, PlayerPrefs.GetInt("Language"));
		Assert.False(l.prevBtn.interactable);

		var o = Add<LanguageObjects>();
		o.English_Object = Obj("En", false); o.Chinese_Object = Obj("Cn");
		var s = Add<ChnageButtonSprite>();
		With<Image>(s.gameObject);
		s.English_Image = new Sprite(); s.Chinese_Image = new Sprite();
		Frames();
		Assert.True(o.English_Object.activeSelf && !o.Chinese_Object.activeSelf);
		Assert.Same(s.English_Image, s.GetComponent<Image>().sprite);
		// LanguageSet 0 selects the English objects and sprite and 1 the Chinese ones, and both
		// scripts follow a change on the next frame.
		PlayerPrefs.SetInt("LanguageSet", 1);
		Frames();
		Assert.True(!o.English_Object.activeSelf && o.Chinese_Object.activeSelf);
		Assert.Same(s.Chinese_Image, s.GetComponent<Image>().sprite);
	}

	[Theory]
	[InlineData(0, false, true)]
	[InlineData(6, true, false)]
	[InlineData(3, true, true)]
	public void LanguageButtonsAtTheEnds(int saved, bool prev, bool next)
	{
		var l = Languages(saved);
		Assert.True(l.langs[saved].activeSelf);
		// At index 0 only next is usable, at 6 only previous, and in between both; isCheck stays
		// false until a button is used.
		Assert.Equal((prev, next), (l.prevBtn.interactable, l.nextBtn.interactable));
		Assert.False(LanguageChanger.isCheck);
	}

	[Fact]
	public void NextToLastDisablesNext()
	{
		var l = Languages(5);
		// Moving from 5 to the last index 6 disables next and saves 6.
		l.NextLang();
		Assert.True(l.langs[6].activeSelf);
		Assert.False(l.nextBtn.interactable);
		Assert.Equal(6, PlayerPrefs.GetInt("Language"));
	}
}
