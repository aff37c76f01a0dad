/*
 * Holds the victory clips and plays a given clip by creating a new object, named after the clip,
 * with its own audio source.
 */
using System;
using Mog;
using UnityEngine;

public class BaseManager : MogSingletonSafe<BaseManager> {
	[Serializable]
	public class IngameEffect {
		public AudioClip[] victory;
	}

	public IngameEffect ingameEffect;

	public void CreatePlayAudioObject(AudioClip clip) {
		MogAudioSource source = new GameObject(clip.name).AddComponent<MogAudioSource>();
		source.clip = clip;
		source.Play();
	}
}
