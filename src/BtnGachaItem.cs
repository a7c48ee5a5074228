/*
 * Sets a gacha item's icon and sizes it to the sprite, and switches the button's own Image between
 * the clicked and unclicked sprites.
 */
using UnityEngine;
using UnityEngine.UI;

public class BtnGachaItem : MonoBehaviour {
	[SerializeField] Image imgGachaItemIcon;
	[SerializeField] Sprite sprClick, sprNoneClick;

	public void SetImgGachaItem(Sprite sprGachaItemIcon) {
		imgGachaItemIcon.sprite = sprGachaItemIcon;
		imgGachaItemIcon.SetNativeSize();
	}

	public void ClickGachaItem() {
		GetComponent<Image>().sprite = sprClick;
	}

	public void NoneClickGachaItem() {
		GetComponent<Image>().sprite = sprNoneClick;
	}
}
