/*
 * Handles the result screen buttons; each plays the shared click sound, then either reloads scene
 * 4, advances the saved mission number and reloads scene 4, or goes back to scene 0.
 */
using UnityEngine;

public class ResultUIManager : MonoBehaviour {

	public void nextMissionClicked () {

		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		int currentlyPlayingMission = 1;
		currentlyPlayingMission=PlayerPrefs.GetInt("currentlyPlayingMission");
		// A missing key reads as 0 and becomes 1, 7 becomes 8, and 15 or anything higher wraps to
		// 1.
		if (currentlyPlayingMission < 15) {
			currentlyPlayingMission++;
		} 
		else {
			currentlyPlayingMission=1;
		}
		PlayerPrefs.SetInt ("currentlyPlayingMission", currentlyPlayingMission);
		PlayerPrefs.Save ();

		Application.LoadLevel (4);
	}

	public void replayMissionClicked () {

		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		Application.LoadLevel (4);
	}

	public void homeMissionClicked()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		Application.LoadLevel(0);
	}
}
