/*
 * Progress value clamped to 0 to 1; 1.4 is stored as 1.
 */
using UnityEngine;

public class ProgressBar_Controller : MonoBehaviour {
	private float curValue;

	public float CurValue {
		get { return curValue; }
		set { curValue = Mathf.Clamp(value, 0f, 1f); }
	}
}
