/*
 * Activates a popup by using its type's number as the index into popups.
 */
using Mog;
using UnityEngine;

public class PopupCanvas : MogSingletonSafe<PopupCanvas> {
	public enum PopupType { DIAMOND_SHOP }

	[SerializeField] private GameObject[] popups;

	public void Show(PopupType type) {
		popups[(int)type].SetActive(true);
	}
}
