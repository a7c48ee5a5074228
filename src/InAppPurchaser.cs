/*
 * Each of six button handlers requests one of the products cashitem1 to cashitem6 from the store,
 * passing itself as the listener. The store's answer comes back through OnPurchaseAnswered, which
 * logs the purchase as bought or failed.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class InAppPurchaser : MonoBehaviour, IStoreListener {
	public static InAppPurchaser instance;

	private void Awake() {
		instance = this;
	}

	public void IAPBTN1() {
		BuyProduct("cashitem1");
	}

	public void IAPBTN2() {
		BuyProduct("cashitem2");
	}

	public void IAPBTN3() {
		BuyProduct("cashitem3");
	}

	public void IAPBTN4() {
		BuyProduct("cashitem4");
	}

	public void IAPBTN5() {
		BuyProduct("cashitem5");
	}

	public void IAPBTN6() {
		BuyProduct("cashitem6");
	}

	void BuyProduct(string productId) {
		Debug.Log("BuyProduct : " + productId);
		Store.Purchase(productId, this);
	}

	public void OnPurchaseAnswered(string productId, bool paid) {
		if (paid) {
			Debug.Log("Purchase bought : " + productId);
		}
		else {
			Debug.Log("Purchase failed : " + productId);
		}
	}
}
