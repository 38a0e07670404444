/*
 * Plays the attached AudioSource once at start, but only when sound is enabled.
 */
using UnityEngine;

public class AudioBehavior : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if(GameData.IsPlaySoundEffect())
			GetComponent<AudioSource>().Play();
    }

	// Update is called once per frame
	void Update () {
	
	}
}
