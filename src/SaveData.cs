using UnityEngine;

public class SaveData : MonoBehaviour {
	public static SaveData instance;

	private void Awake() {
		instance = this;
	}

	/// <summary>
	/// The coupon code saved for that index, or defaultCode when none is saved.
	/// </summary>
	public string LoadCouponCode(string defaultCode, int index) {
		return PlayerPrefs.GetString("CouponCode" + index, defaultCode);
	}
}
