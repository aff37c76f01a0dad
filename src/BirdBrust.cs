/*
 * Unity component exposing a public StartAgain method whose body is empty.
 */
using UnityEngine;

public class BirdBrust : MonoBehaviour {

	public void StartAgain(){

	}
}
