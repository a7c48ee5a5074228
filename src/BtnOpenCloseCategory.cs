using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A category tab button: sprite 0 shows it selected, sprite 1 not.
/// </summary>
public class BtnOpenCloseCategory : MonoBehaviour {
	[SerializeField] Sprite[] sprBtnCategory;

	public void SetSprite(int index) {
		GetComponent<Image>().sprite = sprBtnCategory[index];
	}
}
