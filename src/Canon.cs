/*
 * Resets the cannon to no rotation after a delay, through a LeanTween delayed call.
 */
using UnityEngine;

public class Canon : MonoBehaviour {
	public void ResetCanon(float delay) {
		LeanTween.delayedCall(gameObject, delay, () => transform.rotation = Quaternion.identity);
	}
}
