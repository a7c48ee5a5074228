/*
 * Displays one coupon (shop icon, type badge, name, amount and date), and on click acts on its
 * type: type 0 opens a coupon popup, type 1 copies the stored code and opens a link, and type 2
 * does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImgCouponCell : MonoBehaviour {
	[SerializeField] Image imgShoppingIcon, imgCouponType, imgCouponHeart;
	[SerializeField] Text txtCouponName, txtCouponAmount, txtCouponDurDate;

	int couponType;
	string couponLink;
	int index;
	int amount;
	string durDate;
	string shopName = string.Empty;

	public void SetImgCouponCell(Sprite icon, Sprite type, string name, int amount, string durDate, int couponType, string link, int index) {
		imgShoppingIcon.sprite = icon;
		imgCouponType.sprite = type;
		txtCouponName.text = name;
		// The amount is written with a fixed text suffix after the number.
		txtCouponAmount.text = amount.ToString() + "원 쿠폰";
		txtCouponDurDate.text = durDate;
		shopName = name;

		this.amount = amount;
		this.durDate = durDate;
		this.couponType = couponType;
		couponLink = link;
		this.index = index;

		// The cell is reset to unit scale each time it is filled.
		GetComponent<Image>().rectTransform.localScale = Vector3.one;
	}

	public void ChangeType(Sprite type, int couponType) {
		imgCouponType.sprite = type;
		this.couponType = couponType;
		// Type 2 also clears the date text.
		if (couponType == 2) {
			txtCouponDurDate.text = string.Empty;
		}
	}

	public void ClickOnUseCoupon() {
		MacaronDollEsManager.instance.PlayBtnClickES();
		if (couponType == 0) {
			PlayManager.instance.StartCouponPopup(index, shopName, amount, durDate);
		}
		else if (couponType == 1) {
			// The code is placed on the clipboard before the link opens, so it is already there
			// when the page appears.
			ClipBoardHelper.clipBoard = SaveData.instance.LoadCouponCode("none", index);
			Application.OpenURL(couponLink);
		}
		else if (couponType == 2) {
		}
	}
}
