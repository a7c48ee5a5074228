/*
 * Registers itself as the static instance in Awake and starts the play panel in Start. It can also
 * hide every button in its coordi icon list.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlayManager : MonoBehaviour {
	public static GamePlayManager instance;

	[SerializeField] GamePlayPanel gamePlayPanel;
	[SerializeField] Button[] btnCoordiIconList;

	private void Awake() {
		instance = this;
	}

	void Start() {
		gamePlayPanel.StartGamePlayPanel();
	}

	public void SetHiddenBtnCoordiIconList() {
		for (int i = 0; i < btnCoordiIconList.Length; i++) {
			btnCoordiIconList[i].gameObject.SetActive(false);
		}
	}
}
