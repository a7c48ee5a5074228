/*
 * Runs a gacha result reveal. The background fades in, then two item buttons appear with their
 * icons and item 1 is preselected in GachaItemManager. Later clicks move the selection between
 * items 1 and 2, and selectIndex remembers the choice. Opening the popup highlights both items,
 * and closing it restores the highlight of the stored choice.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ImgGachaItemBg : MonoBehaviour {
	[SerializeField] GameObject gachaPopup;
	[SerializeField] Image	imgGachaItemBg;
	[SerializeField] Button btnGachaItem1, btnGachaItem2;

	bool isPlay;
	[SerializeField] float speed = 1;
	bool isFirst = true;
	int selectIndex = 1;
	Coroutine playAni;

	public void SetColorAlpha(Sprite sprGachaItemIcon1, Sprite sprGachaItemIcon2) {
		// The item buttons stay hidden until the fade completes.
		SetHiddenGachaItem();
		isFirst = true;
		isPlay = true;
		// A fade still running would show the old icons early.
		if (playAni != null) {
			StopCoroutine(playAni);
		}
		playAni = StartCoroutine(PlayAniColorAlpha(sprGachaItemIcon1, sprGachaItemIcon2));
	}

	IEnumerator PlayAniColorAlpha(Sprite sprGachaItemIcon1, Sprite sprGachaItemIcon2) {
		Color color = imgGachaItemBg.color;
		color.a = 0;
		imgGachaItemBg.color = color;
		while (isPlay) {
			// Alpha rises by speed per second from 0. With a speed of 1 it takes about one second,
			// and a speed of 2 takes about half a second. The value is clamped at 1, which also
			// ends the loop.
			color.a += Time.deltaTime * speed;
			if (color.a >= 1) {
				isPlay = false;
				color.a = 1;
			}
			imgGachaItemBg.color = color;
			yield return new WaitForFixedUpdate();
		}
		SetShowGachaItem(sprGachaItemIcon1, sprGachaItemIcon2);
	}

	void SetShowGachaItem(Sprite sprGachaItemIcon1, Sprite sprGachaItemIcon2) {
		btnGachaItem1.gameObject.SetActive(true);
		btnGachaItem2.gameObject.SetActive(true);
		btnGachaItem1.GetComponent<BtnGachaItem>().SetImgGachaItem(sprGachaItemIcon1);
		btnGachaItem2.GetComponent<BtnGachaItem>().SetImgGachaItem(sprGachaItemIcon2);
		// Each reveal starts with item 1 selected, both on the buttons and in GachaItemManager.
		selectIndex = 1;
		btnGachaItem1.GetComponent<BtnGachaItem>().ClickGachaItem();
		btnGachaItem2.GetComponent<BtnGachaItem>().NoneClickGachaItem();
		GachaItemManager.instance.SetGachaItemIndex1();
	}

	void SetHiddenGachaItem() {
		btnGachaItem1.gameObject.SetActive(false);
		btnGachaItem2.gameObject.SetActive(false);
	}

	public void SetClickGachaItem(int index) {
		// The index is stored even when it is neither 1 nor 2. In that case only the click sound
		// plays and the highlights stay unchanged.
		selectIndex = index;
		MacaronDollEsManager.instance.PlayBtnClickES();
		if (index == 1) {
			btnGachaItem1.GetComponent<BtnGachaItem>().ClickGachaItem();
			btnGachaItem2.GetComponent<BtnGachaItem>().NoneClickGachaItem();
			GachaItemManager.instance.SetGachaItemIndex1();
		}
		else if (index == 2) {
			btnGachaItem1.GetComponent<BtnGachaItem>().NoneClickGachaItem();
			btnGachaItem2.GetComponent<BtnGachaItem>().ClickGachaItem();
			GachaItemManager.instance.SetGachaItemIndex2();
		}
	}

	public void SetShowGachaPopup() {
		MacaronDollEsManager.instance.PlayBtnClickES();
		// Both items are highlighted while the popup is open.
		btnGachaItem1.GetComponent<BtnGachaItem>().ClickGachaItem();
		btnGachaItem2.GetComponent<BtnGachaItem>().ClickGachaItem();
		gachaPopup.SetActive(true);
	}

	public void SetHiddenGachaPopup() {
		// Reapplying selectIndex returns the highlight to the single chosen item, then hides the
		// popup.
		SetClickGachaItem(selectIndex);
		gachaPopup.SetActive(false);
	}
}
