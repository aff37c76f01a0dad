/*
 * Crossfades background music between two audio sources, s1 and s2. Play fades out the source that
 * sounded last and, after a short delay, starts the new clip on the other one and fades it up;
 * toggle records which source comes next. prevClip stops the same clip from being restarted. When
 * music is off, Play only stores the clip on the source that MusicSettingChanged will restart.
 * Clear cancels every pending tween first, so overlapping calls never fight over the volume.
 */
using UnityEngine;

public class BgMusicManager : Mog.MogSingletonSafe<BgMusicManager> {
	public const float FADE_TIME = 2.5f;

	public AudioClip menuMusic;
	public AudioClip mapMusic;
	public AudioClip[] winClips;

	public MogAudioSource s1;
	public MogAudioSource s2;

	private bool toggle;
	private AudioClip prevClip;

	public int? volUpTween;
	public int? volDownTween;
	public int? delayTween;

	private bool useEstimatedTime = true;

	public void Mute() {
		s1.Stop();
		s2.Stop();
	}

	public void UnMute() {
		MusicSettingChanged(Mog.MogSingleton<Mog.MogSetting>.Instance.userSetting.musicOn);
	}

	public void PlayMenuClip() {
		Play(menuMusic, 0.5f);
	}

	public void PlayMapClip() {
		Play(mapMusic, 0.5f);
	}

	public void PlayChristmasClip() {
		Play(Mog.MogSingleton<ResourceLoader>.Instance.GetAudio("Xmas"), 0.75f);
	}

	public void PlayGameClip(AudioClip clip) {
		if (clip == null) {
			MogLog.Error("Asking me to play null game clip");
			return;
		}
		Play(clip, 0.5f);
	}

	public void PlayWinClip() {
		Play(Mog.MogRandom.pickRandom(winClips), 0.7f, 1f);
	}

	private void Play(AudioClip clip, float maxVol = 1f, float time = FADE_TIME) {
		// this == null is Unity's destroyed-object check, so calls made after the manager is
		// destroyed do nothing.
		if (this == null || clip == null || clip == prevClip) {
			return;
		}
		if (!Mog.MogSingleton<Mog.MogSetting>.Instance.userSetting.musicOn) {
			this.prevClip = clip;
			if (toggle) {
				s1.clip = clip;
			} else {
				s2.clip = clip;
			}
			return;
		}

		// Cleared until the delayed start runs, so a repeat request for the same clip during the
		// crossfade is still accepted.
		prevClip = null;

		Clear();

		MogAudioSource toPlay = s1;
		MogAudioSource toFadeOut = s2;
		if (toggle) {
			toPlay = s2;
			toFadeOut = s1;
		}

		toggle = !toggle;

		// With FADE_TIME 2.5 the old source fades over 1.75 s, the new clip starts at 0.625 s and
		// rises over 2.0 s. PlayWinClip passes 1, giving 0.7, 0.25 and 0.8 s.
		volDownTween = TweenVol(toFadeOut, toFadeOut.volume, 0, 0.7f*time);
		delayTween = LeanTween.delayedCall(this.gameObject, 0.25f*time, () => {
			toPlay.clip = clip;
			prevClip = clip;
			toPlay.Play();
			volUpTween = TweenVol(toPlay, 0, maxVol, 0.8f*time);
		}).setUseEstimatedTime(useEstimatedTime).id;
	}

	private int TweenVol(MogAudioSource audio, float from, float to, float time) {
		// Sets the starting volume at once; the completion callback pins the exact end value.
		SetAudioVolume(audio, from);
		return LeanTween.value(this.gameObject, (val) => {
			SetAudioVolume(audio, val);
		}, from, to, time).setOnComplete(() => {
			SetAudioVolume(audio, to);
		}).setUseEstimatedTime(useEstimatedTime).id;
	}

	private void SetAudioVolume(MogAudioSource audio, float vol) {
		if (audio != null) {
			audio.volume = vol;
		}
	}

	private void Clear() {
		if (volUpTween.HasValue) {
			LeanTween.cancel(volUpTween.Value);
		}
		if (volDownTween.HasValue) {
			LeanTween.cancel(volDownTween.Value);
		}
		if (delayTween.HasValue) {
			LeanTween.cancel(delayTween.Value);
		}
		volUpTween = null;
		volDownTween = null;
		delayTween = null;
	}

	public void MusicSettingChanged(bool newVal) {
		s1.Stop();
		s2.Stop();
		if (newVal) {
			if (toggle) {
				s1.Play();
			} else {
				s2.Play();
			}
		}
	}
}
