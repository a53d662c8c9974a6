/*
 * Drives a weapon selection screen around a 1-based index of the weapon shown. Every change of
 * index reruns setWeaponSpecifications, which refreshes the image, name, lock overlay, upgrade
 * button and stat sliders from PlayerPrefs. The unlock and upgrade handlers compare CurrentCash
 * with a shared price key, take the money through GlobalGameObject.removeBucks, store the new flag
 * and save; when cash is too low they fill the PopupCanvas popup instead. Play stores the chosen
 * index as currentlyPlayingWeapon and loads scene 3, while Escape returns to scene 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectWeapon : MonoBehaviour {
	/// <summary>
	/// Upper bound for the 1-based index; weaponImages needs at least this many sprites, or
	/// indexing past its end throws.
	/// </summary>
	public int totalNumberOfWeapons;
	/// <summary>
	/// 1-based: weapon n uses sprite n-1 and PlayerPrefs keys such as weapon{n}Locked.
	/// </summary>
	int currentWeaponShowing;

	public Slider aimSlider;
	public Slider zoomSlider;
	public Slider rangeSlider;

	public Text aimPercentage;
	public Text zoomPercentage;
	public Text rangePercentage;
	public Text weaponName;

	public Image mainWeaponImage;

	public Sprite[] weaponImages;

	public Image weaponUpgradeButton;
	public Text weaponUpgradeText;

	public Image lockCanvas;
	public Text requiredBucksText;

	public Text myBucks;


	void Start () {
		currentWeaponShowing = 1;
		mainWeaponImage.sprite = weaponImages [0];
		// Balance comes from the CurrentCash key; a missing key reads as 0.
		myBucks.text = ""+PlayerPrefs.GetInt ("CurrentCash");
		setWeaponSpecifications ();
	}

	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel(1);
		}
	}

	void setWeaponSpecifications () {
		// Shifts to a zero-based index, so weapon 1 shows weaponImages[0].
		mainWeaponImage.sprite = weaponImages [currentWeaponShowing - 1];
		weaponName.text = "" + PlayerPrefs.GetString ("weaponName_" + currentWeaponShowing);

		// A missing Locked key reads as 0, so a weapon counts as unlocked unless its flag was set
		// to 1.
		if (PlayerPrefs.GetInt ("weapon" + (currentWeaponShowing) + "Locked") == 1) {
			lockCanvas.gameObject.SetActive (true);
			// One price key serves every weapon, not one key per index.
			requiredBucksText.text = "" + PlayerPrefs.GetInt ("weaponPurchasePrice");
		} else {
			lockCanvas.gameObject.SetActive (false);
		}

		// A weapon that is not upgraded (flag 0, including a missing key) gets new random stats
		// each time it is shown.
		if (PlayerPrefs.GetInt ("weapon" + currentWeaponShowing + "Upgraded") == 0) {
			weaponUpgradeButton.gameObject.SetActive (true);
			weaponUpgradeText.text = "" + PlayerPrefs.GetInt ("weaponUpgradePrice");

			// Range with int arguments excludes the upper bound, so each stat is 0 to 49 percent;
			// for example, 37 sets the slider to 0.37 and the label to (37%).
			int zoomPercent = Random.Range (0, 50);
			int rangePercent = Random.Range (0, 50);
			int aimPercent = Random.Range (0, 50);

			zoomSlider.value = (float)zoomPercent / 100;
			zoomPercentage.text = "(" + zoomPercent + "%)";
			rangeSlider.value = (float)rangePercent / 100;
			rangePercentage.text = "(" + rangePercent + "%)";
			aimSlider.value = (float)aimPercent / 100;
			aimPercentage.text = "(" + aimPercent + "%)";
		} else {
			weaponUpgradeButton.gameObject.SetActive (false);
			// Upgraded weapons show fixed stats, with sliders at 1.0, 0.9 and 0.8.
			int zoomPercent = 100;
			int rangePercent = 90;
			int aimPercent = 80;

			zoomSlider.value = (float)zoomPercent / 100;
			zoomPercentage.text = "(" + zoomPercent + "%)";
			rangeSlider.value = (float)rangePercent / 100;
			rangePercentage.text = "(" + rangePercent + "%)";
			aimSlider.value = (float)aimPercent / 100;
			aimPercentage.text = "(" + aimPercent + "%)";
		}
	}

	public void nextWeaponClicked () {

		// Stops at the last weapon; further clicks do nothing and play no sound.
		if (currentWeaponShowing < totalNumberOfWeapons) {
			GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound();
			currentWeaponShowing++;
			setWeaponSpecifications ();
		}
	}

	public void previousWeaponClicked () {

		if (currentWeaponShowing > 1) {
			GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound();
			currentWeaponShowing--;
			setWeaponSpecifications ();
		}
	}

	public void weaponUpgradeClicked () {
		int upgradeInBucks = PlayerPrefs.GetInt ("weaponUpgradePrice");
		int playerCurrentBucks = PlayerPrefs.GetInt ("CurrentCash");

		if (playerCurrentBucks >= upgradeInBucks) {

			GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound();
			GameObject.Find ("GlobalGameObject").GetComponent<GlobalGameObject> ().removeBucks (upgradeInBucks);
			// Rereads CurrentCash after removeBucks so the label shows the stored balance.
			myBucks.text = "" + PlayerPrefs.GetInt ("CurrentCash");
			weaponUpgradeButton.gameObject.SetActive (false);
			PlayerPrefs.SetInt ("weapon" + currentWeaponShowing + "Upgraded", 1);
			PlayerPrefs.Save ();
			// The refresh replaces the random stats with the fixed upgraded values.
			setWeaponSpecifications ();
		} else {
			GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound();
			GameObject.Find ("PopupCanvas").GetComponent<PopUpManager> ().DisplayPopUp ();
			GameObject.Find ("PopupCanvas").GetComponent<PopUpManager> ().popUpHeadingText.text = "Error";
			GameObject.Find ("PopupCanvas").GetComponent<PopUpManager> ().popUpMessageText.text = "You do not have enough bucks to upgrade this weapon";
		}
	}

	public void weaponUnlockClicked () {
		int purchaseInBucks = PlayerPrefs.GetInt ("weaponPurchasePrice");
		int playerCurrentBucks = PlayerPrefs.GetInt ("CurrentCash");

		if (playerCurrentBucks >= purchaseInBucks) {

			GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound();
			GameObject.Find ("GlobalGameObject").GetComponent<GlobalGameObject> ().removeBucks (purchaseInBucks);
			myBucks.text = "" + PlayerPrefs.GetInt ("CurrentCash");
			lockCanvas.gameObject.SetActive(false);
			// Writing 0 matches what playButtonClicked checks, so the weapon becomes playable; the
			// overlay is hidden directly rather than through a refresh.
			PlayerPrefs.SetInt ("weapon" + currentWeaponShowing + "Locked", 0);
			PlayerPrefs.Save ();
		} else {
			GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound();
			GameObject.Find ("PopupCanvas").GetComponent<PopUpManager> ().DisplayPopUp ();
			GameObject.Find ("PopupCanvas").GetComponent<PopUpManager> ().popUpHeadingText.text = "Error";
			GameObject.Find ("PopupCanvas").GetComponent<PopUpManager> ().popUpMessageText.text = "You do not have enough bucks to purchase this weapon";
		}
	}

	public void playButtonClicked () {
		// Play is allowed only for a flag of 0 or a missing key; unlike the other error branches,
		// no sound plays for a locked weapon.
		if (PlayerPrefs.GetInt ("weapon" + (currentWeaponShowing) + "Locked") == 0) {
			GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound();

			// Stores the 1-based index and saves it before scene 3 loads.
			PlayerPrefs.SetInt ("currentlyPlayingWeapon", currentWeaponShowing);

			PlayerPrefs.Save ();
			Application.LoadLevel (3);
		}else {
			GameObject.Find ("PopupCanvas").GetComponent<PopUpManager> ().DisplayPopUp ();
			GameObject.Find ("PopupCanvas").GetComponent<PopUpManager> ().popUpHeadingText.text = "Error";
			GameObject.Find ("PopupCanvas").GetComponent<PopUpManager> ().popUpMessageText.text = "This weapon is locked";
		}
	}
}
