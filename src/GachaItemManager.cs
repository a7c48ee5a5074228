/*
 * Stores a gacha item index, which its setters set to 1 or 2, on the static instance that Awake
 * sets.
 */
using UnityEngine;

public class GachaItemManager : MonoBehaviour {
	public static GachaItemManager instance;

	public int gachaItemIndex;

	private void Awake() {
		instance = this;
	}

	public void SetGachaItemIndex1() {
		gachaItemIndex = 1;
	}

	public void SetGachaItemIndex2() {
		gachaItemIndex = 2;
	}
}
