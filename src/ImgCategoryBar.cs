/*
 * Slides a category bar horizontally between x 87 and -87 with a sine-eased coroutine. isClose
 * records which end the bar was last sent to, and isPlay keeps the running slide going. Only one
 * slide runs at a time, because every new slide first stops the stored coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ImgCategoryBar : MonoBehaviour {
	[SerializeField] GameObject cameraObject;

	Image img;
	bool isClose, isPlay;
	Coroutine playAni;

	private void Awake() {
		img = GetComponent<Image>();
	}

	//프로시저가 닫혀있으면
	public void SetCloseOpenCategory() {
		// When isClose is true the bar slides to 87; otherwise it slides to -87 and isClose
		// becomes true.
		if (isClose) {
			//프로시저를 연다.
			isClose = false;
			isPlay = true;
			StopPlayAni();
			playAni = StartCoroutine(PlayAniCloseCategory());
		}
		else {
			isClose = true;
			isPlay = true;
			StopPlayAni();
			playAni = StartCoroutine(PlayAniOpenCategory());
		}
	}

	public void SetCloseCategory() {
		// Snaps straight to 87 with no animation, and only when isClose is true.
		if (isClose) {
			isClose = false;
			StopPlayAni();
			Vector3 movePos = img.rectTransform.anchoredPosition;
			movePos.x = 87;
			img.rectTransform.anchoredPosition = movePos;
		}
	}

	// A slide still running would fight the new position.
	void StopPlayAni() {
		if (playAni != null) {
			StopCoroutine(playAni);
		}
	}

	public void SetOpenCategory() {
		isPlay = true;
	}

	IEnumerator PlayAniOpenCategory() {
		Vector3 movePos = img.rectTransform.anchoredPosition;
		float degree = 0f;
		while (isPlay) {
			//만약 해당 객체 x좌표가 -87보다 크다면
			if (movePos.x > -87f) {
				degree += Time.deltaTime * 360f;
				// The degree advances 360 per second, and x reaches -87 once sin is about 0.967,
				// near 75 degrees. That takes roughly 0.21 seconds, after which x is clamped. x is
				// recomputed from 87, so a slide started mid-way jumps back to 87 first.
				movePos.x = 87f - (Mathf.Sin(Mathf.Deg2Rad * degree) * 180f);
			}
			else {
				isPlay = false;
				movePos.x = -87f;
			}
			img.rectTransform.anchoredPosition = movePos;
			yield return new WaitForFixedUpdate();
		}
	}

	IEnumerator PlayAniCloseCategory() {
		Vector3 movePos = img.rectTransform.anchoredPosition;
		float degree = 0f;
		while (isPlay) {
			//만약 해당 객체 x좌표가 87보다 작다면
			if (movePos.x < 87f) {
				degree += Time.deltaTime * 360f;
				// This mirrors the opening slide: x starts from -87 and is clamped at 87 once it
				// reaches that value.
				movePos.x = -87f + (Mathf.Sin(Mathf.Deg2Rad * degree) * 180f);
			}
			else {
				isPlay = false;
				movePos.x = 87f;
			}
			img.rectTransform.anchoredPosition = movePos;
			yield return new WaitForFixedUpdate();
		}
	}
}
