/*
 * Splash screen that waits briefly, then writes a loading label and starts loading GamePlayScene
 * asynchronously.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameSplash : MonoBehaviour	{
	SpriteRenderer spriteRenderer;
	[SerializeField] Text text;
	bool isReady;

	private void Awake() {
		spriteRenderer = GetComponent<SpriteRenderer>();
	}

	void Start() {
		// The 1.5 second delay keeps the splash visible before the load begins.
		Invoke("LoadGameMenuScene", 1.5f);
	}

	void LoadGameMenuScene() {
		text.text = "불러오는 중..";
		SceneManager.LoadSceneAsync("GamePlayScene");
	}

	public void OnClickStart() {
	}

	/// <summary>
	/// Ticks every 0.1 seconds. After 30 ticks, about 3 seconds, it swaps the local string and
	/// restarts the count.
	/// </summary>
	IEnumerator WaitLoadScene() {
		int count = 0;
		string loading = "불러오는 중";
		text.text = loading;
		while (true) {
			yield return new WaitForSeconds(0.1f);
			count++;
			if (count == 30) {
				loading = "loading.";
				count = 0;
			}
		}
	}
}
