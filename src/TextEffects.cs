/*
 * Shows the win text and calls onDone, if given, one second later.
 */
using System;
using UnityEngine;

public class TextEffects : MonoBehaviour {
	[SerializeField] private GameObject winText;

	public void Win(Action onDone) {
		winText.SetActive(true);
		LeanTween.delayedCall(gameObject, 1f, () => {
			if (onDone != null) {
				onDone();
			}
		});
	}
}
