/*
 * Fills the coupon popup's shop, amount and date texts, then shows it; an amount of 3000 gives
 * "3000원 쿠폰".
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayManager : MonoBehaviour {
	public static PlayManager instance;

	[SerializeField] GameObject couponPopup;
	[SerializeField] Text txtPopupShopName, txtPopupAmount, txtPopupDurDate;

	private void Awake() {
		instance = this;
	}

	public void StartCouponPopup(int index, string shopName, int amount, string durDate) {
		txtPopupShopName.text = shopName;
		txtPopupAmount.text = amount.ToString() + "원 쿠폰";
		txtPopupDurDate.text = durDate;
		couponPopup.SetActive(true);
	}
}
