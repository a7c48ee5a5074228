/*
 * Shows one cash-shop entry and, when clicked, starts the in-app purchase that matches its slot
 * index.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class ImgCashItem : MonoBehaviour {
	[SerializeField] Image imgCashItem, imgBuyItem;

	int index;
	int price;
	int status;

	public void SetImgCashItem(Sprite sprCashItem, Sprite sprBuyItem, int index, int price, int status) {
		imgCashItem.sprite = sprCashItem;
		imgBuyItem.sprite = sprBuyItem;
		imgCashItem.SetNativeSize();
		imgBuyItem.SetNativeSize();
		this.index = index;
		this.price = price;
		this.status = status;
	}

	/// <summary>
	/// Only the button sprite and status change; index and price keep their values from
	/// SetImgCashItem.
	/// </summary>
	public void ChangeStatus(Sprite sprBuyItem, int status) {
		imgBuyItem.sprite = sprBuyItem;
		this.status = status;
	}

	public void ClickBuyItem() {
		MacaronDollEsManager.instance.PlayBtnClickES();
		// A purchase starts only at status 0. Indices 0 to 5 map to IAPBTN1 to IAPBTN6, and any
		// other index does nothing.
		if (status == 0) {
			switch (index) {
				case 0:
					InAppPurchaser.instance.IAPBTN1();
					break;
				case 1:
					InAppPurchaser.instance.IAPBTN2();
					break;
				case 2:
					InAppPurchaser.instance.IAPBTN3();
					break;
				case 3:
					InAppPurchaser.instance.IAPBTN4();
					break;
				case 4:
					InAppPurchaser.instance.IAPBTN5();
					break;
				case 5:
					InAppPurchaser.instance.IAPBTN6();
					break;
			}
		}
	}
}
