/*
 * Switches the birds between two animation objects so exactly one of normal and win is active
 * after each call.
 */
using Mog;
using UnityEngine;

public class GameplayAnimReporter : MogSingletonScene<GameplayAnimReporter> {
	[SerializeField] private GameObject normalAnim;
	[SerializeField] private GameObject winAnim;

	public void Normal() {
		Play(normalAnim);
	}

	public void Win() {
		Play(winAnim);
	}

	private void Play(GameObject anim) {
		normalAnim.SetActive(anim == normalAnim);
		winAnim.SetActive(anim == winAnim);
	}
}
