/*
 * Every frame, scans all active AudioSource components and logs the name of each one that has no
 * output mixer group assigned.
 */
using UnityEngine;

public class findAudio : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		Object [] audioSources = Object.FindObjectsOfType( typeof(AudioSource) );
		foreach(AudioSource audio in audioSources) {
			if(audio.outputAudioMixerGroup == null){
				Debug.Log("Found bug in " + audio.gameObject.name);
			}
		}
	}
}
