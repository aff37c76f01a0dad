/*
 * Shows its object, waits delay, then moves it from where it stands at that moment to destination
 * over travelTime, hides it and calls onMoveComplete.
 */
using System;
using UnityEngine;

public class MoveMe : MonoBehaviour {
	public float travelTime;
	public Transform destination;

	public void Show(float delay, Action onMoveComplete) {
		gameObject.SetActive(true);
		LeanTween.delayedCall(gameObject, delay, () => {
			Vector3 from = transform.position;
			LeanTween.value(gameObject, t => transform.position = Vector3.Lerp(from, destination.position, t), 0f, 1f, travelTime).setOnComplete(() => {
				gameObject.SetActive(false);
				onMoveComplete();
			});
		});
	}
}
