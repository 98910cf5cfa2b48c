/*
 * A serializable pairing of an audio clip with a float volume, stored in UserData's audioInfo
 * array.
 */
using UnityEngine;

[System.Serializable]
public class AudioInfo {
	public AudioClip audioClip;
	public float audioVolume;
}
