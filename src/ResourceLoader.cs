/*
 * Loads the clip at Audio/ plus name from Resources; the as cast gives null for anything that is
 * not a clip.
 */
using Mog;
using UnityEngine;

public class ResourceLoader : MogSingleton<ResourceLoader> {
	const string AUDIO_FOLDER = "Audio/";

	public AudioClip GetAudio(string name) {
		return Resources.Load(AUDIO_FOLDER + name, typeof(AudioClip)) as AudioClip;
	}
}
