/*
 * Drives each screen through Screens.open and Screens.command, then checks the UI fields, the
 * saved prefs file, the loaded level and the console output. The constructor points PLAYERPREFS at
 * a temp copy of newgame.prefs and captures Console, so every test starts from the same save and
 * can search the printed ad and sound lines. The scene list, loaded level, environment variable
 * and console are all static, so parallel runs are turned off, and open ends the previous scene
 * before it builds the next one.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class ScreenTests {
	/// <summary>
	/// xUnit makes a new instance for each test, so each test gets its own temp save file.
	/// </summary>
	readonly string save = Path.GetTempFileName ();
	readonly StringWriter output = new StringWriter ();
	GameObject[] screen;

	public ScreenTests () {
		// GetTempFileName has already created the file, so the copy must be allowed to overwrite
		// it.
		File.Copy ("newgame.prefs", save, true);
		// PlayerPrefs reads its keys again whenever this variable names a different file, so any
		// keys the last test left in memory are dropped.
		Environment.SetEnvironmentVariable ("PLAYERPREFS", save);
		Console.SetOut (output);
	}

	void open (string name) {
		// Ends the scene that the last test left.
		Application.LoadLevel (-1);
		screen = Screens.open (name);
	}

	/// <summary>
	/// Each word must reach a handler, so a misspelt handler name fails the test instead of doing
	/// nothing.
	/// </summary>
	void click (params string[] words) {
		foreach (string word in words)
			Assert.True (Screens.command (screen, word));
	}

	/// <summary>
	/// These read the current scene on every use, so after a reopen they return the new screen's
	/// scripts.
	/// </summary>
	static SelectMission mission => Camera.main.GetComponent<SelectMission> ();
	static SelectWeapon weapon => Camera.main.GetComponent<SelectWeapon> ();
	static PopUpManager popUp => GameObject.Find ("PopupCanvas").GetComponent<PopUpManager> ();
	/// <summary>
	/// Reads the file fresh, so it sees only keys that a Save has written, not keys held in memory.
	/// </summary>
	bool saved (string line) => Array.IndexOf (File.ReadAllLines (save), line) >= 0;
	/// <summary>
	/// LoadLevel empties the scene list, so once a handler loads a level, the SoundManager that
	/// open made can no longer be found.
	/// </summary>
	static bool sceneEnded => GameObject.Find ("SoundManager") == null;

	void assertPopUp (string message) {
		Assert.True (popUp.popUpPanel.activeSelf);
		Assert.Equal ("Error", popUp.popUpHeadingText.text);
		Assert.Equal (message, popUp.popUpMessageText.text);
	}

	[Fact]
	public void missionScreenOpensWithCashAndAnAd () {
		open ("missions");
		Assert.Equal ("1000", mission.myBucks.text);
		Assert.Contains ("Interstitial ad interstitial", output.ToString ());
	}

	[Fact]
	public void browsingMissionsShowsEachAndStopsAtBothEnds () {
		open ("missions");
		click ("previousMissionClicked");
		Assert.Equal ("MISSION # 1", mission.missionNumber.text);
		click ("nextMissionClicked");
		Assert.Equal ("MISSION # 2", mission.missionNumber.text);
		Assert.Equal ("Hunt 4 deer in 80 seconds", mission.missionText.text);
		Assert.Equal ("REWARD:         200", mission.rewardText.text);
		Assert.True (mission.lockImage.gameObject.activeSelf);
		Assert.Equal ("400", mission.bucksRequiredToUnlockMission.text);
		// From mission 2, fourteen unchecked clicks would reach 16, so ending on 15 shows that
		// browsing stops at the last mission.
		for (int i = 0; i < 14; i++)
			click ("nextMissionClicked");
		Assert.Equal ("MISSION # 15", mission.missionNumber.text);
	}

	[Fact]
	public void unlockingAMissionSpendsBucksAndOpensIt () {
		open ("missions");
		click ("nextMissionClicked", "unlockMissionClicked");
		Assert.False (mission.lockImage.gameObject.activeSelf);
		// The starting 1000 bucks less the 400 shown to unlock mission 2 leaves 600.
		Assert.Equal ("600", mission.myBucks.text);
		Assert.True (saved ("mission_2_locked=0"));
	}

	[Fact]
	public void weaponScreenOpensOnTheFirstWeapon () {
		open ("weapons");
		Assert.Equal ("weapon1", weapon.mainWeaponImage.sprite.name);
		Assert.Equal ("Hunting Rifle", weapon.weaponName.text);
		Assert.False (weapon.lockCanvas.gameObject.activeSelf);
		Assert.True (weapon.weaponUpgradeButton.gameObject.activeSelf);
		Assert.Equal ("300", weapon.weaponUpgradeText.text);
		Assert.InRange (weapon.zoomSlider.value, 0, 0.49f);
		Assert.Equal ("(" + Math.Round (weapon.aimSlider.value * 100) + "%)", weapon.aimPercentage.text);
		Assert.Equal ("1000", weapon.myBucks.text);
	}

	[Fact]
	public void browsingWeaponsShowsEachAndStopsAtBothEnds () {
		open ("weapons");
		click ("previousWeaponClicked");
		Assert.Equal ("weapon1", weapon.mainWeaponImage.sprite.name);
		click ("nextWeaponClicked");
		Assert.Equal ("weapon2", weapon.mainWeaponImage.sprite.name);
		Assert.Equal ("Shotgun", weapon.weaponName.text);
		Assert.True (weapon.lockCanvas.gameObject.activeSelf);
		Assert.Equal ("500", weapon.requiredBucksText.text);
		// Four unchecked clicks from weapon 2 would reach 6, so ending on weapon5 shows that
		// browsing stops at the last weapon.
		click ("nextWeaponClicked", "nextWeaponClicked", "nextWeaponClicked", "nextWeaponClicked");
		Assert.Equal ("weapon5", weapon.mainWeaponImage.sprite.name);
	}

	[Fact]
	public void upgradingAWeaponSpendsBucksAndRaisesItsStats () {
		open ("weapons");
		click ("upgradeWeaponClicked");
		// The starting 1000 bucks less the upgrade cost of 300 shown on opening leaves 700.
		Assert.Equal ("700", weapon.myBucks.text);
		Assert.False (weapon.weaponUpgradeButton.gameObject.activeSelf);
		Assert.Equal (new [] { 1f, 0.9f, 0.8f }, new [] { weapon.zoomSlider.value, weapon.rangeSlider.value, weapon.aimSlider.value });
		Assert.Equal ("(100%)", weapon.zoomPercentage.text);
		Assert.True (saved ("weapon1Upgraded=1"));
	}

	[Fact]
	public void unlockingAWeaponSpendsBucksAndOpensIt () {
		open ("weapons");
		click ("nextWeaponClicked", "unlockWeaponClicked");
		Assert.False (weapon.lockCanvas.gameObject.activeSelf);
		Assert.Equal ("500", weapon.myBucks.text);
		Assert.True (saved ("weapon2Locked=0"));
	}

	[Theory]
	[InlineData ("missions", "playClicked", 2, "currentlyPlayingMission=1")]
	[InlineData ("weapons", "playclicked", 3, "currentlyPlayingWeapon=1")]
	public void playingAnOpenOneSavesItAndLoadsTheNextScene (string name, string handler, int level, string choice) {
		// SendMessage matches method names by case, so each handler is spelt as its screen's UI
		// manager spells it.
		open (name);
		click (handler);
		Assert.Equal (level, Application.loadedLevel);
		Assert.True (saved (choice));
	}

	[Theory]
	[InlineData ("missions", 0)]
	[InlineData ("weapons", 1)]
	public void backAndEscapeLeaveTheScreen (string name, int level) {
		// The screen is opened again for each word, because either word ends the scene.
		foreach (string word in new [] { "backClicked", "escape" }) {
			open (name);
			click (word);
			Assert.True (sceneEnded);
			Assert.Equal (level, Application.loadedLevel);
		}
	}

	[Theory]
	[InlineData (3, 4)]
	[InlineData (15, 1)]
	[InlineData (0, 1)]
	public void nextMissionFollowsTheLastAndWrapsAfterFifteen (int played, int next) {
		// SetInt changes only the in-memory keys, which the result screen reads without a Save.
		// With 0, the key stays as the starting save has it.
		if (played > 0)
			PlayerPrefs.SetInt ("currentlyPlayingMission", played);
		open ("result");
		click ("nextMissionClicked");
		// Level 4 loads whichever mission comes next. The case 15 to 1 shows the wrap.
		Assert.Equal (4, Application.loadedLevel);
		Assert.True (saved ("currentlyPlayingMission=" + next));
	}

	[Fact]
	public void replayAndHomeLoadTheirScenes () {
		open ("result");
		click ("replayMissionClicked");
		Assert.Equal (4, Application.loadedLevel);
		open ("result");
		click ("homeMissionClicked");
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void aButtonPlaysTheClickSound () {
		open ("result");
		click ("replayMissionClicked");
		Assert.Contains ("SoundManager: AudioSource plays", output.ToString ());
	}

	[Fact]
	public void progressIsThereOnTheNextRun () {
		open ("missions");
		click ("nextMissionClicked", "unlockMissionClicked");
		// Pointing PLAYERPREFS at a copy of the save makes PlayerPrefs drop its in-memory keys and
		// read the file, so only what Save wrote carries over.
		string nextRun = Path.GetTempFileName ();
		File.Copy (save, nextRun, true);
		Environment.SetEnvironmentVariable ("PLAYERPREFS", nextRun);
		open ("missions");
		Assert.Equal ("600", mission.myBucks.text);
		click ("nextMissionClicked");
		Assert.False (mission.lockImage.gameObject.activeSelf);
	}

	[Fact]
	public void notEnoughBucksShowsThePopupAndSpendsNothing () {
		open ("missions");
		for (int i = 0; i < 14; i++)
			click ("nextMissionClicked");
		click ("unlockMissionClicked");
		assertPopUp ("You do not have enough bucks to unlock this level");
		Assert.True (mission.lockImage.gameObject.activeSelf);
		// 200 bucks is less than the 300 upgrade cost and the 500 unlock cost seen above. The
		// weapon screen reads this in-memory value.
		PlayerPrefs.SetInt ("CurrentCash", 200);
		open ("weapons");
		click ("upgradeWeaponClicked");
		assertPopUp ("You do not have enough bucks to upgrade this weapon");
		Assert.True (weapon.weaponUpgradeButton.gameObject.activeSelf);
		// close hides the popup first, so the next assertPopUp proves that the failed unlock
		// opened it again.
		click ("close", "nextWeaponClicked", "unlockWeaponClicked");
		assertPopUp ("You do not have enough bucks to purchase this weapon");
		Assert.True (weapon.lockCanvas.gameObject.activeSelf);
		Assert.Equal (200, PlayerPrefs.GetInt ("CurrentCash"));
	}

	[Fact]
	public void aLockedMissionOrWeaponIsNotPlayed () {
		open ("missions");
		click ("nextMissionClicked", "playClicked");
		assertPopUp ("Please complete previous levels to unlock this level");
		// The scene is still there, so playing a locked entry loaded no level.
		Assert.False (sceneEnded);
		open ("weapons");
		click ("nextWeaponClicked", "playclicked");
		assertPopUp ("This weapon is locked");
		Assert.False (sceneEnded);
	}
}
