/*
 * Closes its object by scaling from 1 to 0 over 0.25 seconds; each enable restores full scale, so
 * it reopens at normal size.
 */
using System;
using UnityEngine;

public class PlaneTweener : MonoBehaviour {
	const float CLOSE_TIME = 0.25f;

	void OnEnable() {
		transform.localScale = Vector3.one;
	}

	public void Close(Action onClosed) {
		LeanTween.value(gameObject, scale => transform.localScale = new Vector3(scale, scale, scale), 1f, 0f, CLOSE_TIME).setOnComplete(onClosed);
	}

	public void CloseDisable() {
		Close(() => gameObject.SetActive(false));
	}
}
