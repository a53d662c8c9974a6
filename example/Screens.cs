// Does the engine's part for the game's screens: builds a screen as its scene would, calls Awake
// and Start, then routes each typed command to the screen's buttons and prints what it shows.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Screens {

	static void Main (string[] args) {
		string name = args.Length == 1 ? args [0] : "";
		if (name != "missions" && name != "weapons" && name != "result") {
			Console.WriteLine ("usage: dotnet run --project example -- missions|weapons|result");
			return;
		}
		var screen = open (name);
		show (screen);
		for (string line; (line = Console.ReadLine ()) != null; ) {
			if (!command (screen, line.Trim ())) {
				Console.WriteLine ("unknown: " + line);
				continue;
			}
			if (GameObject.Find ("SoundManager") == null) {
				Console.WriteLine ("scene " + Application.loadedLevel);
				if (Application.loadedLevel != 1 && Application.loadedLevel != 2)
					return;
				screen = open (Application.loadedLevel == 1 ? "missions" : "weapons");
			}
			show (screen);
		}
	}

	// The screen's objects: SoundManager, GlobalGameObject, AdsInappManager, PopupCanvas, the main
	// camera and the object carrying the UI manager, after Awake and Start.
	public static GameObject[] open (string name) {
		var sound = new GameObject ("SoundManager");
		sound.AddComponent<AudioSource> ();
		sound.AddComponent<SoundManager> ();
		var global = new GameObject ("GlobalGameObject");
		global.AddComponent<GlobalGameObject> ();
		var ads = new GameObject ("AdsInappManager");
		ads.AddComponent<AdsInappManager> ().interstitialAdUnitId = "interstitial";
		var popUpCanvas = new GameObject ("PopupCanvas");
		var popUp = wire (popUpCanvas.AddComponent<PopUpManager> ());
		popUp.popUpPanel = new GameObject ("popUpPanel");
		popUp.popUpPanel.SetActive (false);
		var camera = new GameObject ("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera> ();
		var ui = new GameObject ("UI");
		if (name == "missions") {
			var mission = wire (camera.AddComponent<SelectMission> ());
			mission.totalNumberOfMissions = 15;
			mission.missionNumber.text = "MISSION # 1";
			mission.missionText.text = PlayerPrefs.GetString ("objectiveForMission_1");
			mission.rewardText.text = "REWARD:         " + PlayerPrefs.GetInt ("rewardForMission_1");
			mission.lockImage.gameObject.SetActive (false);
			ui.AddComponent<SelectMissionUIManager> ();
		} else if (name == "weapons") {
			var weapon = wire (camera.AddComponent<SelectWeapon> ());
			while (PlayerPrefs.GetString ("weaponName_" + (weapon.totalNumberOfWeapons + 1)) != "")
				weapon.totalNumberOfWeapons++;
			weapon.weaponImages = Enumerable.Range (1, weapon.totalNumberOfWeapons).Select (n => new Sprite { name = "weapon" + n }).ToArray ();
			ui.AddComponent<SelectWeaponUIManager> ();
		} else {
			ui.AddComponent<ResultUIManager> ();
		}
		var screen = new [] { sound, global, ads, popUpCanvas, camera, ui };
		foreach (var o in screen)
			o.SendMessage ("Awake");
		foreach (var o in screen)
			o.SendMessage ("Start");
		return screen;
	}

	// Gives each UI field of the script an object of its own, as the scene's wiring does.
	static T wire<T> (T script) where T : MonoBehaviour {
		foreach (var field in typeof (T).GetFields ())
			if (field.FieldType.IsSubclassOf (typeof (Component)))
				field.SetValue (script, new GameObject (field.Name).AddComponent (field.FieldType));
		return script;
	}

	// A handler name of the screen's UI manager clicks that button; escape presses the Escape key
	// for one frame; close is the popup's close button. False for any other word.
	public static bool command (GameObject[] screen, string word) {
		if (word == "escape") {
			Input.keyDown = KeyCode.Escape;
			foreach (var o in screen)
				o.SendMessage ("Update");
			Input.keyDown = KeyCode.None;
			return true;
		}
		if (word == "close") {
			screen [3].GetComponent<PopUpManager> ().popUpPanel.SetActive (false);
			return true;
		}
		return screen [5].SendMessage (word);
	}

	static void show (GameObject[] screen) {
		foreach (var script in new MonoBehaviour[] { screen [4].GetComponent<MonoBehaviour> (), screen [3].GetComponent<PopUpManager> () }.Where (script => script != null)) {
			foreach (var field in script.GetType ().GetFields ()) {
				string shown = field.GetValue (script) switch {
					Text text => text.text,
					Slider slider => "" + slider.value,
					Image image => ((image.gameObject.activeSelf ? "shown " : "hidden ") + image.sprite?.name).Trim (),
					GameObject panel => panel.activeSelf ? "shown" : "hidden",
					_ => null
				};
				if (shown != null)
					Console.WriteLine (field.Name + ": " + shown);
			}
		}
		Console.WriteLine ();
	}
}
