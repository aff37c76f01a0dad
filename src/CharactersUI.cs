/*
 * Shows only the child named like the given enum value; no match hides all.
 */
using System;
using Mog;
using UnityEngine;

public class CharactersUI : MogSingletonSafe<CharactersUI> {
	public void Show(Enum character) {
		for (int i = 0; i < transform.childCount; i++) {
			GameObject child = transform.GetChild(i).gameObject;
			child.SetActive(child.name == character.ToString());
		}
	}
}
