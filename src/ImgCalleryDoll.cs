/*
 * Fills the layered doll image used in the gallery. There is one setter per layer (body, back and
 * front hair, top, bottom, one-piece, shoes), and each sets the sprite and anchored position for
 * that layer.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImgCalleryDoll : MonoBehaviour {
	[SerializeField] Image imgBody;
	[SerializeField] Image imgBackHair, imgFrontHair;
	[SerializeField] Image imgTop, imgBottom, imgOnepiece;
	[SerializeField] Image imgShoes;

	public void galleryDollBody(Sprite sprBody, float x, float y) {
		imgBody.sprite = sprBody;
		// The position is an anchored offset, relative to the image's anchors rather than to the
		// screen.
		imgBody.rectTransform.anchoredPosition = new Vector2(x, y);
		// Resizing after the sprite swap makes the rect match the new sprite's pixel size, so
		// sprites of different sizes do not stretch.
		imgBody.SetNativeSize();
	}

	public void galleryDollBackHair(Sprite sprBackHair, float x, float y) {
		imgBackHair.sprite = sprBackHair;
		imgBackHair.rectTransform.anchoredPosition = new Vector2(x, y);
		imgBackHair.SetNativeSize();
	}

	public void galleryDollFrontHair(Sprite sprFrontHair, float x, float y) {
		imgFrontHair.sprite = sprFrontHair;
		imgFrontHair.rectTransform.anchoredPosition = new Vector2(x, y);
		imgFrontHair.SetNativeSize();
	}

	public void galleryDollTop(Sprite sprTop, float x, float y) {
		imgTop.sprite = sprTop;
		imgTop.rectTransform.anchoredPosition = new Vector2(x, y);
		imgTop.SetNativeSize();
	}

	public void galleryDollBottom(Sprite sprBottom, float x, float y) {
		imgBottom.sprite = sprBottom;
		imgBottom.rectTransform.anchoredPosition = new Vector2(x, y);
		imgBottom.SetNativeSize();
	}

	public void galleryDollOnepiece(Sprite sprOnepiece, float x, float y) {
		imgOnepiece.sprite = sprOnepiece;
		imgOnepiece.rectTransform.anchoredPosition = new Vector2(x, y);
		imgOnepiece.SetNativeSize();
	}

	public void galleryDollShoes(Sprite sprShoes, float x, float y) {
		imgShoes.sprite = sprShoes;
		imgShoes.rectTransform.anchoredPosition = new Vector2(x, y);
		imgShoes.SetNativeSize();
	}
}
