/*
 * Plays the AudioSource attached to this same object each time it is called.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public void playSound () {
		GetComponent<AudioSource> ().Play ();
	}
}
