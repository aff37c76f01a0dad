/*
 * Punches its object's scale from 1.3 back to 1 over 0.3 seconds.
 */
using UnityEngine;

public class TweenScale : MonoBehaviour {
	const float PUNCH_SCALE = 1.3f;
	const float PUNCH_TIME = 0.3f;

	public void StartTween() {
		LeanTween.value(gameObject, scale => transform.localScale = new Vector3(scale, scale, scale), PUNCH_SCALE, 1f, PUNCH_TIME);
	}
}
