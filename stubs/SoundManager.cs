// Stand-in for the Sound Manager asset: no audio is played; it keeps the mute flags and volumes
// and logs what it plays and sets.
using System;
using UnityEngine;

public class SoundConnection { }

public static class SoundManager {
	public enum PlayMethod { ContinuousPlayThrough }

	public static bool mutedMusic, mutedSFX;
	public static float volumeMusic = 1, volumeSFX = 1;

	public static SoundConnection CreateSoundConnection (string level, PlayMethod method, params AudioClip[] audioList) {
		return new SoundConnection();
	}

	public static void MuteMusic (bool toggle) {
		mutedMusic = toggle;
		Debug.Log("Music muted: " + toggle);
	}

	public static void MuteSFX (bool toggle) {
		mutedSFX = toggle;
		Debug.Log("SFX muted: " + toggle);
	}

	public static void SetVolumeMusic (float setVolume) {
		volumeMusic = setVolume;
		Debug.Log("Music volume: " + setVolume);
	}

	public static void SetVolumeSFX (float setVolume) {
		volumeSFX = setVolume;
		Debug.Log("SFX volume: " + setVolume);
	}

	public static void Play (AudioClip clip, bool loop, Action runOnEndFunction) {
		Debug.Log("Playing " + clip.name + (loop ? " (loop)" : ""));
	}

	public static void PlaySFX (string clipName, bool loop, float delay) {
		Debug.Log("Playing SFX " + clipName);
	}
}
