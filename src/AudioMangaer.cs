using UnityEngine;

public class AudioMangaer : MonoBehaviour {

	public static AudioSource sfxManager; // plays the sound effects of the other scripts

	// Use this for initialization
	void Start () {
		sfxManager = GetComponent<AudioSource>();
	}
}
