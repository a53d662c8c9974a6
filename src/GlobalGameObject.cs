/*
 * Subtracts the given bucks from the saved CurrentCash value and writes the prefs out at once.
 */
using UnityEngine;

public class GlobalGameObject : MonoBehaviour {

	public void removeBucks (int bucks) {
		PlayerPrefs.SetInt ("CurrentCash", PlayerPrefs.GetInt ("CurrentCash") - bucks);
		PlayerPrefs.Save ();
	}
}
