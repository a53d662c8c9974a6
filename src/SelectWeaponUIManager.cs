/*
 * Button handlers for the selection screen that forward to the SelectWeapon component on the main
 * camera; only Back acts on its own, playing the click sound and loading scene 1.
 */
using UnityEngine;

public class SelectWeaponUIManager : MonoBehaviour {

	public void nextWeaponClicked () {
		Camera.main.GetComponent<SelectWeapon> ().nextWeaponClicked();
	}

	public void previousWeaponClicked () {
		Camera.main.GetComponent<SelectWeapon> ().previousWeaponClicked();
	}

	public void unlockWeaponClicked () {
		Camera.main.GetComponent<SelectWeapon> ().weaponUnlockClicked();
	}
	public void upgradeWeaponClicked () {
		Camera.main.GetComponent<SelectWeapon> ().weaponUpgradeClicked();
	}

	public void backClicked () {
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound();
		Application.LoadLevel (1);
	}

	public void playclicked (){
		Camera.main.GetComponent<SelectWeapon> ().playButtonClicked ();
	}

}
