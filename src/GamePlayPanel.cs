/*
 * Drives the gameplay screen's side controls: two category tabs with their toggle buttons, a
 * palette button with hair, eye and body palette images, a reverse button and a capture button.
 * The isClose flag is flipped by SetBtnPalette, and tab, palette and capture visibility mostly
 * depend on it. isPalette records whether a palette image is currently showing. StartGamePlayPanel
 * resets all of this state, and category buttons are laid out in a two-column scroll grid.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GamePlayPanel : MonoBehaviour {
	/// <summary>
	/// True while the palette button is shown. StartImgCategory, CloseImgCategory, CheckBtnCapture
	/// and SetShowImgPaletteColor(int) all branch on it.
	/// </summary>
	bool isClose;
	/// <summary>
	/// True only while one of the three palette images is active.
	/// </summary>
	bool isPalette;

	[SerializeField] Image imgOrdinaryCategory, imgShoppingCategory;
	[SerializeField] Image imgPaletteHair, imgPaletteBody, imgPaletteEye;
	[SerializeField] Button btnOpenCloseOrdinary, btnOpenCloseShopping;

	int categoryNum;
	ScrollRect scrollRectCategory;
	[SerializeField] GameObject scrollViewCategory;
	[SerializeField] GameObject scrollContentCategory;
	[SerializeField] Button[] btnCategoryPrefab;
	Button[] btnEyePrefab;
	Button[] btnHairPrefab;
	Button[] btnTopPrefab;

	[SerializeField] Button btnPalette;
	[SerializeField] Button btnReverse;
	[SerializeField] Button btnCapture;

	bool isOrdinary = true;
	List<Button> btnCategoryList = new List<Button>();

	private void Awake() {
		scrollRectCategory = scrollViewCategory.GetComponent<ScrollRect>();
	}

	void Start() {
	}

	/// <summary>
	/// Order matters: SetCloseBtnPalette clears isClose before CloseImgCategory runs, and
	/// CloseImgCategory acts only when isClose is false. So a reset always hides the tabs and shows
	/// the capture button.
	/// </summary>
	public void StartGamePlayPanel() {
		categoryNum = 0;
		SetHiddenImgPalette();
		SetCloseBtnPalette();
		CloseImgCategory();
	}

	public void StartImgCategory() {
		Debug.Log("StartImgCategory");
		// The tab buttons show only in the isClose state. The selected tab gets sprite 0 and the
		// other tab sprite 1, and only the selected tab's panel is active.
		if (isClose) {
			Debug.Log("IsClose True");
			GamePlayManager.instance.SetHiddenBtnCoordiIconList();
			if (isOrdinary) {
				btnOpenCloseOrdinary.gameObject.SetActive(true);
				btnOpenCloseShopping.gameObject.SetActive(true);
				btnOpenCloseOrdinary.GetComponent<BtnOpenCloseCategory>().SetSprite(0);
				btnOpenCloseShopping.GetComponent<BtnOpenCloseCategory>().SetSprite(1);
				imgOrdinaryCategory.gameObject.SetActive(true);
				imgShoppingCategory.gameObject.SetActive(false);
			}
			else {
				btnOpenCloseOrdinary.gameObject.SetActive(true);
				btnOpenCloseShopping.gameObject.SetActive(true);
				btnOpenCloseOrdinary.GetComponent<BtnOpenCloseCategory>().SetSprite(1);
				btnOpenCloseShopping.GetComponent<BtnOpenCloseCategory>().SetSprite(0);
				imgOrdinaryCategory.gameObject.SetActive(false);
				imgShoppingCategory.gameObject.SetActive(true);
			}
		}
		else {
			btnOpenCloseOrdinary.gameObject.SetActive(false);
			btnOpenCloseShopping.gameObject.SetActive(false);
		}
	}

	public void CloseImgCategory() {
		if (!isClose) {
			btnOpenCloseOrdinary.gameObject.SetActive(false);
			btnOpenCloseShopping.gameObject.SetActive(false);
			imgOrdinaryCategory.gameObject.SetActive(false);
			imgShoppingCategory.gameObject.SetActive(false);
			btnCapture.gameObject.SetActive(true);
		}
	}

	public void EndImgCategory() {
		Debug.Log("-----------------------------------------------------------------------------------------------EndImgCategory");
		imgOrdinaryCategory.gameObject.SetActive(false);
		imgShoppingCategory.gameObject.SetActive(false);
	}

	public void SetIsOrdinary() {
		MacaronDollEsManager.instance.PlayBtnClickES();
		isOrdinary = true;
		StartImgCategory();
	}

	public void SetIsShopping() {
		MacaronDollEsManager.instance.PlayBtnClickES();
		isOrdinary = false;
		StartImgCategory();
	}

	public void SetPaletteColor(int categoryNum) {
		// The category is stored even when no palette is open, so a later SetImgPalette opens the
		// matching palette.
		this.categoryNum = categoryNum;
		if (isPalette) {
			SetShowImgPaletteColor();
		}
	}

	public void SetCloseImgPalette() {
		if (isPalette) {
			SetHiddenImgPalette();
		}
	}

	public void SetBtnReverse(int categoryNum) {
		// Only category 15 shows the reverse button.
		if (categoryNum == 15) {
			btnReverse.gameObject.SetActive(true);
		}
		else {
			btnReverse.gameObject.SetActive(false);
		}
	}

	public void SetBtnPalette() {
		if (isClose) {
			btnPalette.gameObject.SetActive(false);
			isClose = false;
		}
		else {
			btnPalette.gameObject.SetActive(true);
			isClose = true;
			// This runs after isClose is set, so the guard in SetShowImgPaletteColor(int) passes.
			// Category 0 falls through to the body palette.
			SetShowImgPaletteColor(0);
		}
	}

	public void CheckBtnCapture() {
		if (isClose) {
			SetCloseBtnCapture();
		}
		else {
			SetOpenBtnCapture();
		}
	}

	public void SetCloseBtnCapture() {
		btnCapture.gameObject.SetActive(false);
	}

	public void SetOpenBtnCapture() {
		btnCapture.gameObject.SetActive(true);
	}

	public void SetCloseBtnPalette() {
		isClose = false;
		btnPalette.gameObject.SetActive(false);
	}

	void SetOpenBtnPalette() {
		btnPalette.gameObject.SetActive(true);
	}

	public void SetImgPalette() {
		if (isPalette) {
			SetHiddenImgPalette();
		}
		else {
			SetShowImgPaletteColor();
		}
	}

	void SetHiddenImgPalette() {
		imgPaletteBody.gameObject.SetActive(false);
		imgPaletteHair.gameObject.SetActive(false);
		imgPaletteEye.gameObject.SetActive(false);
		isPalette = false;
	}

	public void SetShowImgPaletteColor(int categoryNum) {
		// While the palette button is hidden the call does nothing and leaves categoryNum
		// unchanged.
		if (isClose) {
			this.categoryNum = categoryNum;
			SetShowImgPaletteColor();
		}
	}

	void SetShowImgPaletteColor() {
		Debug.Log("categoryNum : " + categoryNum);
		// Hiding all three palettes first keeps at most one visible. Category 1 maps to hair, 7 to
		// eye, and any other value, such as 0 or 15, to body.
		SetHiddenImgPalette();
		if (categoryNum == 1) {
			imgPaletteHair.gameObject.SetActive(true);
			isPalette = true;
		}
		else if (categoryNum == 7) {
			imgPaletteEye.gameObject.SetActive(true);
			isPalette = true;
		}
		else {
			imgPaletteBody.gameObject.SetActive(true);
			isPalette = true;
		}
	}

	void SetScrView(ScrollRect scrollRect, int length, int type, string[] itemName, int[] itemCount, int[] itemPrice, int[] itemPaymentOption, int[] itemStatus, int itemStatusBeginIndex, Sprite[] sprItemThumb) {
		Debug.Log("ItemStatus Length : " + itemStatus.Length);
		// Buttons past length are deactivated but stay in the list for later calls. Each shown
		// button is moved under the scroll content, and its anchored position is then replaced by
		// its grid slot.
		for (int i = 0; i < btnCategoryList.Count; i++) {
			Button btn = btnCategoryList[i];
			if (i >= length) {
				btn.gameObject.SetActive(false);
				continue;
			}
			Debug.Log("ItemName : " + itemName[i]);
			btn.gameObject.SetActive(true);
			btn.transform.SetParent(scrollContentCategory.transform, true);
			btn.GetComponent<Image>().rectTransform.anchoredPosition = SetBtnCategoryPosition(i);
		}
		SetContentDeltaSize(scrollRect, length);
	}

	Vector2 SetBtnCategoryPosition(int index) {
		// There are two columns, at x -127.5 and -42.5, with rows 105 apart starting at y -52.5.
		// For example, index 3 gives (-42.5, -157.5).
		float x = -127.5f + 85f * (index % 2);
		float y = -105 * (index / 2) - 52.5f;
		return new Vector2(x, y);
	}

	void SetContentDeltaSize(ScrollRect scrollRect, int itemTotalCount) {
		Debug.Log("ItemTotalCount : " + itemTotalCount);
		// The expression (count + 1) / 2 rounds up to whole rows. For example, 5 items need 3 rows
		// and a height of 315, while 0 items give a height of 0. The width of 170 covers two
		// columns 85 apart.
		scrollRect.content.sizeDelta = new Vector2(170f, 105f * ((itemTotalCount + 1) / 2));
	}
}
