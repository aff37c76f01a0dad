/*
 * Cycles the Image through images every half second of game time: at 1.2 seconds it shows index 2
 * modulo the count.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageBlinker : MonoBehaviour {
	const float BLINK_TIME = 0.5f;

	public Sprite[] images;

	private Image image;

	void Awake() {
		image = GetComponent<Image>();
	}

	void Update() {
		if (images != null && images.Length > 0) {
			image.sprite = images[(int)(Time.time / BLINK_TIME) % images.Length];
		}
	}
}
