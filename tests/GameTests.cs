/*
 * Builds scenes through Scenes.Register and frames of 0.02 s, calls the scripts' public methods
 * directly, and asserts on visibility, sprite and text values, positions and captured console
 * output. The helpers look objects up by the owner/field names that Scenes gives them. Each load
 * clears all objects, routines and invokes. PlayerPrefs, the clipboard, Store.pays and
 * buildSettings are static, however, and keep their values from one test to the next.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The scripts keep static instances and the stand-in one frame loop: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	/// <summary>
	/// Two tab buttons followed by the two category panels they select.
	/// </summary>
	static readonly string[] category = { "btnOpenCloseOrdinary", "btnOpenCloseShopping", "imgOrdinaryCategory", "imgShoppingCategory" };
	static readonly string[] palettes = { "imgPaletteHair", "imgPaletteBody", "imgPaletteEye" };

	static void Frames(float seconds) {
		for (float time = 0; time < seconds; time += 0.02f) {
			MonoBehaviour.RunFrame(0.02f);
		}
	}

	static void LoadSplash() {
		Scenes.Register();
		SceneManager.LoadSceneAsync(Scenes.Splash);
		MonoBehaviour.RunFrame(0.02f);
	}

	static T Load<T>() {
		Scenes.Register();
		SceneManager.LoadSceneAsync("GamePlayScene");
		MonoBehaviour.RunFrame(0.02f);
		// Scenes names each script's object after its type, so T's name finds it.
		return GameObject.Find(typeof(T).Name).GetComponent<T>();
	}

	static bool Shown(string name) {
		return GameObject.Find(name).activeSelf;
	}

	// Which of the play panel's objects named are shown.
	static string Showing(params string[] names) {
		return string.Join(" ", names.Where(name => Shown("GamePlayPanel/" + name)));
	}

	// The last part of each object's sprite name, the placeholders being named owner/object/field.
	static string Sprites(params string[] names) {
		// e.g. GamePlayPanel/sprBtnCategory0 gives sprBtnCategory0. Test sprites such as item1
		// have no slash and come back whole.
		return string.Join(" ", names.Select(name => GameObject.Find(name).GetComponent<Image>().sprite.name.Split('/').Last()));
	}

	static string Texts(params string[] names) {
		return string.Join(" ", names.Select(name => GameObject.Find(name).GetComponent<Text>().text));
	}

	static string Printed(Action action) {
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try {
			action();
		}
		finally {
			Console.SetOut(console);
		}
		return printed.ToString();
	}

	[Fact]
	public void StartShowsTheSplashThenStartsThePlayPanel() {
		LoadSplash();
		Text text = GameObject.Find("GameSplash/text").GetComponent<Text>();
		Frames(1.4f);
		// After 1.4 s the splash is still up, and by 1.6 s GamePlayScene has replaced it.
		Assert.Null(GameObject.Find("GamePlayPanel"));
		Frames(0.2f);
		// The kept Text can still be read after the splash objects are gone, since clearing the
		// object list doesn't touch the component.
		Assert.Equal("불러오는 중..", text.text);
		Assert.Equal("btnCapture", Showing(palettes.Concat(category).Append("btnPalette").Append("btnCapture").ToArray()));
	}

	[Fact]
	public void ASceneMissingFromTheBuildSettingsLogsAnErrorAndLoadsNothing() {
		LoadSplash();
		// The scene is removed after Register has run, and the next test's Register adds it back.
		SceneManager.buildSettings.Remove("GamePlayScene");
		Assert.Contains("Error: Scene 'GamePlayScene' couldn't be loaded", Printed(() => Frames(1.6f)));
		Assert.NotNull(GameObject.Find("GameSplash"));
		Assert.Null(GameObject.Find("GamePlayPanel"));
	}

	[Fact]
	public void CategoryTabsShowTheSelectedPanel() {
		GamePlayPanel panel = Load<GamePlayPanel>();
		// Each SetBtnPalette call toggles the panel between two states, and the asserts below
		// check behaviour after odd or even numbers of calls.
		panel.SetBtnPalette();
		panel.StartImgCategory();
		// StartImgCategory hides the coordi icon buttons, array elements 0 and 1.
		Assert.False(Shown("GamePlayManager/btnCoordiIconList0") || Shown("GamePlayManager/btnCoordiIconList1"));
		Assert.Equal("btnOpenCloseOrdinary btnOpenCloseShopping imgOrdinaryCategory", Showing(category));
		// Ordinary starts selected, and after SetIsShopping the two tabs swap sprites.
		Assert.Equal("sprBtnCategory0 sprBtnCategory1", Sprites("GamePlayPanel/btnOpenCloseOrdinary", "GamePlayPanel/btnOpenCloseShopping"));
		Assert.Contains("PlayOneShot", Printed(panel.SetIsShopping));
		Assert.Equal("btnOpenCloseOrdinary btnOpenCloseShopping imgShoppingCategory", Showing(category));
		Assert.Equal("sprBtnCategory1 sprBtnCategory0", Sprites("GamePlayPanel/btnOpenCloseOrdinary", "GamePlayPanel/btnOpenCloseShopping"));
		panel.EndImgCategory();
		Assert.Equal("btnOpenCloseOrdinary btnOpenCloseShopping", Showing(category));
		panel.SetCloseBtnCapture();
		panel.CloseImgCategory();
		Assert.Equal("btnOpenCloseOrdinary btnOpenCloseShopping", Showing(category.Append("btnCapture").ToArray()));
		// After a second toggle, CloseImgCategory hides both tabs and shows the capture button
		// again.
		panel.SetBtnPalette();
		panel.CloseImgCategory();
		Assert.Equal("btnCapture", Showing(category.Append("btnCapture").ToArray()));
	}

	[Fact]
	public void StartImgCategoryFollowsIsCloseAndTheSelectedTab() {
		GamePlayPanel panel = Load<GamePlayPanel>();
		panel.SetBtnPalette();
		panel.SetIsShopping();
		panel.SetIsOrdinary();
		Assert.Equal("btnOpenCloseOrdinary btnOpenCloseShopping imgOrdinaryCategory", Showing(category));
		panel.SetBtnPalette();
		panel.StartImgCategory();
		// After a second toggle, StartImgCategory shows only the selected panel, not the tabs.
		Assert.Equal("imgOrdinaryCategory", Showing(category));
	}

	[Fact]
	public void PalettesOpenOneAtATime() {
		GamePlayPanel panel = Load<GamePlayPanel>();
		panel.SetPaletteColor(7);
		Assert.Equal("", Showing(palettes));
		panel.SetBtnPalette();
		Assert.Equal("imgPaletteBody btnPalette", Showing(palettes.Append("btnPalette").ToArray()));
		panel.SetPaletteColor(7);
		// Category 7 opens the eye palette in place of the body one; 1 maps to hair and 3 to body.
		Assert.Equal("imgPaletteEye", Showing(palettes));
		panel.SetCloseImgPalette();
		Assert.Equal("", Showing(palettes));
		panel.SetImgPalette();
		// SetImgPalette toggles the last palette opened, here the eye one.
		Assert.Equal("imgPaletteEye", Showing(palettes));
		panel.SetImgPalette();
		Assert.Equal("", Showing(palettes));
		panel.SetBtnPalette();
		// The second SetBtnPalette hides the palette button again.
		Assert.Equal("", Showing("btnPalette"));
	}

	[Fact]
	public void CategoriesPickTheirPaletteOnlyWhileIsCloseIsSet() {
		GamePlayPanel panel = Load<GamePlayPanel>();
		panel.SetBtnPalette();
		panel.SetShowImgPaletteColor(1);
		Assert.Equal("imgPaletteHair", Showing(palettes));
		panel.SetShowImgPaletteColor(7);
		Assert.Equal("imgPaletteEye", Showing(palettes));
		panel.SetShowImgPaletteColor(3);
		Assert.Equal("imgPaletteBody", Showing(palettes));
		panel.SetBtnPalette();
		panel.SetShowImgPaletteColor(1);
		// After a second toggle, category 1 no longer switches to hair.
		Assert.Equal("imgPaletteBody", Showing(palettes));
	}

	[Fact]
	public void OnlyCategory15ShowsTheReverseButton() {
		GamePlayPanel panel = Load<GamePlayPanel>();
		panel.SetBtnReverse(3);
		Assert.Equal("", Showing("btnReverse"));
		panel.SetBtnReverse(15);
		Assert.Equal("btnReverse", Showing("btnReverse"));
	}

	[Fact]
	public void CaptureButtonHidesWhileIsCloseIsSet() {
		GamePlayPanel panel = Load<GamePlayPanel>();
		panel.SetBtnPalette();
		panel.CheckBtnCapture();
		// After an odd number of SetBtnPalette calls CheckBtnCapture hides the capture button, and
		// after an even number it shows it.
		Assert.Equal("", Showing("btnCapture"));
		panel.SetBtnPalette();
		panel.CheckBtnCapture();
		Assert.Equal("btnCapture", Showing("btnCapture"));
		panel.SetCloseBtnCapture();
		Assert.Equal("", Showing("btnCapture"));
		panel.SetOpenBtnCapture();
		Assert.Equal("btnCapture", Showing("btnCapture"));
	}

	[Fact]
	public void GalleryDollPlacesAndSizesEachLayer() {
		ImgCalleryDoll doll = Load<ImgCalleryDoll>();
		string[] layers = { "Body", "BackHair", "FrontHair", "Top", "Bottom", "Onepiece", "Shoes" };
		for (int i = 0; i < layers.Length; i++) {
			// Calls galleryDoll<Layer>(sprite, x, y) by reflection. Layer i gets a (10+i)x20
			// sprite at (i, -i), e.g. i = 2, FrontHair, is sized 12x20 at (2, -2).
			typeof(ImgCalleryDoll).GetMethod("galleryDoll" + layers[i]).Invoke(doll, new object[] { new Sprite(layers[i], 10 + i, 20), i, -i });
			RectTransform layer = GameObject.Find("ImgCalleryDoll/img" + layers[i]).transform;
			Assert.Equal(layers[i], Sprites("ImgCalleryDoll/img" + layers[i]));
			Assert.Equal(new Vector2(i, -i), layer.anchoredPosition);
			Assert.Equal(new Vector2(10 + i, 20), layer.sizeDelta);
		}
	}

	[Fact]
	public void CashItemBuysTheProductOfItsButton() {
		ImgCashItem item = Load<ImgCashItem>();
		// Index 2 with status 0 buys cashitem3, the product id being the index plus one. Both
		// sprites take their native size.
		item.SetImgCashItem(new Sprite("gem", 80, 80), new Sprite("buy", 60, 30), 2, 1200, 0);
		Assert.Equal(new Vector2(80, 80), GameObject.Find("ImgCashItem/imgCashItem").transform.sizeDelta);
		Assert.Equal(new Vector2(60, 30), GameObject.Find("ImgCashItem/imgBuyItem").transform.sizeDelta);
		string printed = Printed(item.ClickBuyItem);
		Assert.Contains("PlayOneShot", printed);
		Assert.Contains("Purchase failed : cashitem3", printed);
	}

	[Fact]
	public void CashItemIndexAndStatusDecideThePurchase() {
		ImgCashItem item = Load<ImgCashItem>();
		Sprite sprite = new Sprite("buy", 60, 30);
		// Indexes 0 and 5 map to cashitem1 and cashitem6, and 6 buys nothing.
		foreach ((int index, string product) in new[] { (0, "cashitem1"), (5, "cashitem6"), (6, null) }) {
			item.SetImgCashItem(sprite, sprite, index, 1200, 0);
			string printed = Printed(item.ClickBuyItem);
			Assert.True(product == null ? !printed.Contains("cashitem") : printed.Contains("Purchase failed : " + product), printed);
		}
		item.SetImgCashItem(sprite, sprite, 0, 1200, 0);
		item.ChangeStatus(sprite, 1);
		Assert.DoesNotContain("cashitem", Printed(item.ClickBuyItem));
		item.ChangeStatus(sprite, 0);
		Store.pays = true;
		try {
			Assert.Contains("Purchase bought : cashitem1", Printed(item.ClickBuyItem));
		}
		finally {
			// Reset so that later tests see unpaid answers again.
			Store.pays = false;
		}
	}

	[Fact]
	public void CategoryBarSlidesBothWaysAndSnapsBack() {
		ImgCategoryBar bar = Load<ImgCategoryBar>();
		RectTransform rect = GameObject.Find("ImgCategoryBar").transform;
		// The bar toggles between x 87 and -87. A second call 0.1 s into a slide still ends at 87
		// a second later.
		bar.SetCloseOpenCategory();
		Frames(0.1f);
		bar.SetCloseOpenCategory();
		Frames(1);
		Assert.Equal(87, rect.anchoredPosition.x);
		bar.SetCloseOpenCategory();
		// The first step runs inside the call, before any frame: 87 - 180·sin(7.2°) ≈ 87 - 22.56 =
		// 64.44.
		Assert.Equal(87 - 180 * Math.Sin(7.2 * Math.PI / 180), rect.anchoredPosition.x, 3);
		Frames(1);
		Assert.Equal(-87, rect.anchoredPosition.x);
		bar.SetCloseOpenCategory();
		Assert.Equal(-87 + 180 * Math.Sin(7.2 * Math.PI / 180), rect.anchoredPosition.x, 3);
		Frames(1);
		Assert.Equal(87, rect.anchoredPosition.x);
		bar.SetCloseOpenCategory();
		Frames(1);
		// SetCloseCategory snaps the bar to 87 at once, whether it stands at -87 or is in the
		// middle of a slide, and the slide doesn't resume.
		bar.SetCloseCategory();
		Assert.Equal(87, rect.anchoredPosition.x);
		bar.SetCloseOpenCategory();
		bar.SetCloseCategory();
		Frames(1);
		Assert.Equal(87, rect.anchoredPosition.x);
	}

	[Fact]
	public void CouponCellShowsTheCouponAndOpensItsPopup() {
		ImgCouponCell cell = Load<ImgCouponCell>();
		// The scale is set to 2 to show that SetImgCouponCell resets it to one.
		GameObject.Find("ImgCouponCell").transform.localScale = new Vector3(2, 2, 2);
		cell.SetImgCouponCell(new Sprite("icon", 40, 40), new Sprite("type", 20, 20), "Shop", 3000, "2026-12-31", 0, "https://shop.test/coupon", 4);
		Assert.Equal("icon type", Sprites("ImgCouponCell/imgShoppingIcon", "ImgCouponCell/imgCouponType"));
		Assert.Equal("Shop 3000원 쿠폰 2026-12-31", Texts("ImgCouponCell/txtCouponName", "ImgCouponCell/txtCouponAmount", "ImgCouponCell/txtCouponDurDate"));
		Assert.Equal(Vector3.one, GameObject.Find("ImgCouponCell").transform.localScale);
		// Type 0 plays the click and opens PlayManager's popup, filled with the cell's texts.
		Assert.Contains("PlayOneShot", Printed(cell.ClickOnUseCoupon));
		Assert.True(Shown("PlayManager/couponPopup"));
		Assert.Equal("Shop 3000원 쿠폰 2026-12-31", Texts("PlayManager/txtPopupShopName", "PlayManager/txtPopupAmount", "PlayManager/txtPopupDurDate"));
	}

	[Fact]
	public void CouponTypesCopyTheCodeOrDoNothing() {
		ImgCouponCell cell = Load<ImgCouponCell>();
		Sprite sprite = new Sprite("type", 20, 20);
		cell.SetImgCouponCell(sprite, sprite, "Shop", 3000, "2026-12-31", 1, "https://shop.test/coupon", 4);
		Assert.Contains("OpenURL https://shop.test/coupon", Printed(cell.ClickOnUseCoupon));
		// Type 1 opens the link and copies the code saved for index 4, or none when nothing is
		// saved.
		Assert.Equal("none", ClipBoardHelper.clipBoard);
		// PlayerPrefs lives in memory for the whole run, so CODE4 stays saved for any later test.
		PlayerPrefs.SetString("CouponCode4", "CODE4");
		cell.ClickOnUseCoupon();
		Assert.Equal("CODE4", ClipBoardHelper.clipBoard);
		Assert.False(Shown("PlayManager/couponPopup"));
		cell.ChangeType(sprite, 2);
		// With type 2 the date is blank, and a click neither opens the link nor copies anything.
		Assert.Equal("", Texts("ImgCouponCell/txtCouponDurDate"));
		// The clipboard is set beforehand, so an unchanged value shows that nothing was copied.
		ClipBoardHelper.clipBoard = "before";
		Assert.DoesNotContain("OpenURL", Printed(cell.ClickOnUseCoupon));
		Assert.Equal("before", ClipBoardHelper.clipBoard);
		Assert.False(Shown("PlayManager/couponPopup"));
	}

	[Fact]
	public void GachaPickFadesInThenKeepsOneSelection() {
		ImgGachaItemBg gacha = Load<ImgGachaItemBg>();
		Image background = GameObject.Find("ImgGachaItemBg/imgGachaItemBg").GetComponent<Image>();
		string[] items = { "ImgGachaItemBg/btnGachaItem1", "ImgGachaItemBg/btnGachaItem2" };
		gacha.SetColorAlpha(new Sprite("old1", 50, 50), new Sprite("old2", 60, 60));
		Frames(0.5f);
		// The second call takes over from the first. 0.5 s later alpha is between 0.4 and 0.6 and
		// the items are still hidden. By 1.1 s alpha is 1 and the items show the new icons.
		gacha.SetColorAlpha(new Sprite("item1", 50, 50), new Sprite("item2", 60, 60));
		Frames(0.5f);
		Assert.InRange(background.color.a, 0.4f, 0.6f);
		Assert.False(Shown(items[0]) || Shown(items[1]));
		Frames(0.6f);
		Assert.Equal(1, background.color.a);
		Assert.True(Shown(items[0]) && Shown(items[1]));
		Assert.Equal("item1 item2", Sprites(items[0] + "/imgGachaItemIcon", items[1] + "/imgGachaItemIcon"));
		// Once shown, item 1 is selected by default and GachaItemManager holds 1.
		Assert.Equal("sprClick sprNoneClick 1", Sprites(items) + " " + GachaItemManager.instance.gachaItemIndex);
		gacha.SetClickGachaItem(2);
		Assert.Equal("sprNoneClick sprClick 2", Sprites(items) + " " + GachaItemManager.instance.gachaItemIndex);
		gacha.SetShowGachaPopup();
		// The popup shows both items with the clicked sprite, and hiding it restores the selection
		// of item 2.
		Assert.Equal("sprClick sprClick", Sprites(items));
		Assert.True(Shown("ImgGachaItemBg/gachaPopup"));
		gacha.SetHiddenGachaPopup();
		Assert.Equal("sprNoneClick sprClick", Sprites(items));
		Assert.False(Shown("ImgGachaItemBg/gachaPopup"));
	}
}
