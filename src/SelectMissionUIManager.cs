/*
 * Forwards the mission browser buttons to the SelectMission component on the main camera, which
 * must carry one. Only the back button plays the click sound and changes scene itself.
 */
using UnityEngine;

public class SelectMissionUIManager : MonoBehaviour {

	public void nextMissionClicked () {

		Camera.main.GetComponent<SelectMission>().nextMissionClicked();

	}

	public void previousMissionClicked()
	{
		Camera.main.GetComponent<SelectMission>().prevMissionClicked();
	}

	public void playClicked()
	{
		Camera.main.GetComponent<SelectMission>().playClicked();
	}

	public void backClicked()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		Application.LoadLevel(0);
	}

	public void unlockMissionClicked()
	{
		Camera.main.GetComponent<SelectMission> ().missionUnlockClicked ();
	}
}
