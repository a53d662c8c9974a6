/*
 * Holds the popup's panel and its two texts. DisplayPopUp only activates the panel and leaves both
 * texts as they are.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUpManager : MonoBehaviour {
	public GameObject popUpPanel;
	public Text popUpHeadingText;
	public Text popUpMessageText;

	public void DisplayPopUp () {
		popUpPanel.SetActive (true);
	}
}
