/*
 * Plays the click clip once on its audio source, reached through the instance that Awake sets.
 */
using UnityEngine;

public class MacaronDollEsManager : MonoBehaviour {
	public static MacaronDollEsManager instance;

	[SerializeField] AudioSource audioSource;
	[SerializeField] AudioClip clipBtnClick;

	private void Awake() {
		instance = this;
	}

	public void PlayBtnClickES() {
		audioSource.PlayOneShot(clipBtnClick);
	}
}
