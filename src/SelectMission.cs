/*
 * Drives the mission browser by keeping the number of the mission on screen and, on each step,
 * reading that mission's objective, reward, lock flag and unlock price from PlayerPrefs keys
 * ending in the number. Unlocking checks CurrentCash, spends through GlobalGameObject and clears
 * the lock flag. Playing an unlocked mission saves the number as currentlyPlayingMission and loads
 * scene 2. Start fills only the cash label, so the mission labels are first written by a step.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectMission : MonoBehaviour {
	// Game Object here
	private GameObject globalGameObject;

	// UI elements
	public Image lockImage;
	public Text bucksRequiredToUnlockMission;
	public Text rewardText;
	public Text missionNumber; 
	public Text missionText;
	public Text myBucks;

	// Mission currently shown on the screen
	private int currentMissionShowing;
	/// <summary>
	/// Upper bound for stepping forward, set in the Inspector, so mission numbers run from 1 to
	/// this value.
	/// </summary>
	public int totalNumberOfMissions;

	// Use this for initialization
	void Start () {

		// Looked up once here and used later by missionUnlockClicked.
		globalGameObject = GameObject.Find ("GlobalGameObject");
		currentMissionShowing = 1;
		// A missing CurrentCash key shows as 0.
		myBucks.text = "" +  PlayerPrefs.GetInt ("CurrentCash");

		GameObject.Find ("AdsInappManager").GetComponent<AdsInappManager> ().showInterstitialAd ();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel (0);
		}
	}
	public void nextMissionClicked()
	{
		// At the last mission the click does nothing, not even the sound.
		if (currentMissionShowing < totalNumberOfMissions) {
			GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
			currentMissionShowing = currentMissionShowing + 1;
			int deerToKill = PlayerPrefs.GetInt ("deerToKillInLevel_" + currentMissionShowing);
			int time = PlayerPrefs.GetInt ("timeForLevel_" + currentMissionShowing);
			// Keys are the prefix plus the number, e.g. "objectiveForMission_3" for mission 3.
			missionText.text = PlayerPrefs.GetString ("objectiveForMission_" + currentMissionShowing);
			int reward = PlayerPrefs.GetInt ("rewardForMission_" + currentMissionShowing);
			rewardText.text = "REWARD:         " + reward;
			missionNumber.text = "MISSION # " + currentMissionShowing;
			// A flag of 1 shows the lock and its price; any other value, including an absent key
			// read as 0, hides the lock.
			if (PlayerPrefs.GetInt ("mission_" + currentMissionShowing + "_locked") == 1) {
				lockImage.gameObject.SetActive (true);
				int bucksRequired = PlayerPrefs.GetInt ("bucksRequiredToUnlockMission_" + currentMissionShowing);
				bucksRequiredToUnlockMission.text = "" + bucksRequired;
			} else {
				lockImage.gameObject.SetActive (false);
			}
		}
	}

	public void prevMissionClicked()
	{
		// Mirrors the forward step, stopping at mission 1.
		if (currentMissionShowing > 1) {
			GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
			currentMissionShowing = currentMissionShowing - 1;
			int deerToKill = PlayerPrefs.GetInt ("deerToKillInLevel_" + currentMissionShowing);
			int time = PlayerPrefs.GetInt ("timeForLevel_" + currentMissionShowing);
			missionText.text = PlayerPrefs.GetString ("objectiveForMission_" + currentMissionShowing);
			int reward = PlayerPrefs.GetInt ("rewardForMission_" + currentMissionShowing);
			rewardText.text = "REWARD:         " + reward;
			missionNumber.text = "MISSION # " + currentMissionShowing;
			if (PlayerPrefs.GetInt ("mission_" + currentMissionShowing + "_locked") == 1) {
				lockImage.gameObject.SetActive (true);
				int bucksRequired = PlayerPrefs.GetInt ("bucksRequiredToUnlockMission_" + currentMissionShowing);
				bucksRequiredToUnlockMission.text = "" + bucksRequired;
			} else {
				lockImage.gameObject.SetActive (false);
			}
		}
	}

	public void missionUnlockClicked()
	{
		// The price is read fresh for the mission on screen, and a missing key reads as 0, which
		// any balance covers.
		int bucksRequired = PlayerPrefs.GetInt ("bucksRequiredToUnlockMission_" + currentMissionShowing);
		// An equal balance is enough, e.g. 500 cash against a price of 500.
		if (PlayerPrefs.GetInt ("CurrentCash") >= bucksRequired) {
			GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
			globalGameObject.GetComponent<GlobalGameObject> ().removeBucks (bucksRequired);
			PlayerPrefs.SetInt ("mission_" + currentMissionShowing + "_locked", 0);
			PlayerPrefs.Save ();
			lockImage.gameObject.SetActive (false);
			// Reads CurrentCash back from PlayerPrefs instead of computing the new total here.
			myBucks.text = "" +  PlayerPrefs.GetInt ("CurrentCash");
		} else {
			GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();	
			GameObject.Find ("PopupCanvas").GetComponent<PopUpManager> ().DisplayPopUp ();
			GameObject.Find ("PopupCanvas").GetComponent<PopUpManager> ().popUpHeadingText.text = "Error"; 
			GameObject.Find ("PopupCanvas").GetComponent<PopUpManager> ().popUpMessageText.text = "You do not have enough bucks to unlock this level"; 
		}
	}

	public void playClicked()
	{
		// Any non-zero flag blocks play with the error popup, while 0 or an absent key lets it
		// start.
		if (PlayerPrefs.GetInt ("mission_" + currentMissionShowing + "_locked") == 0) {
			GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
			// ResultUIManager advances from this saved number.
			PlayerPrefs.SetInt ("currentlyPlayingMission", currentMissionShowing);
			PlayerPrefs.Save ();
			Application.LoadLevel (2);
		} else {
			GameObject.Find ("PopupCanvas").GetComponent<PopUpManager> ().DisplayPopUp ();
			GameObject.Find ("PopupCanvas").GetComponent<PopUpManager> ().popUpHeadingText.text = "Error"; 
			GameObject.Find ("PopupCanvas").GetComponent<PopUpManager> ().popUpMessageText.text = "Please complete previous levels to unlock this level"; 
		}
	}

}
