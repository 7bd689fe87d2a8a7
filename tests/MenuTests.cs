/*
 * Checks the menu scenes: how prefs and volumes are seeded and loaded, the back key and buttons,
 * the four-car selection, and the level grid with its paging. Each test sets any prefs or slider
 * values the scene reads before it plays clicks, keys, swipes and waits.
 */
using DarkTonic.MasterAudio;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Session {
	[Fact]
	public void FirstLaunchSeedsPrefsAndLaterLaunchesLoadSavedVolumes() {
		// With no prefs, the menu seeds both volumes at 1, Controller at 3 and Admob as "GM". When
		// _isLoginOnce is "True", no seeding happens.
		Start("MainMenu");
		Assert.Equal(1f, PlayerPrefs.GetFloat("VolumeLevel"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("SFXVolumeLevel"));
		Assert.Equal(3, PlayerPrefs.GetInt("Controller"));
		Assert.Equal("GM", PlayerPrefs.GetString("Admob"));
		Assert.Equal(1f, Get<Slider>("Music Slider").value);

		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetString("_isLoginOnce", "True");
		PlayerPrefs.SetFloat("VolumeLevel", 0.3f);
		PlayerPrefs.SetFloat("SFXVolumeLevel", 0.6f);
		Start("MainMenu");
		Assert.False(PlayerPrefs.HasKey("Controller"));
		Assert.Equal(0.3f, Get<Slider>("Music Slider").value);
		Assert.Equal(0.6f, Get<Slider>("SFX Slider").value);
		// The music volume drives MasterAudio's playlist volume, and the SFX volume drives its
		// master volume.
		Assert.Equal(0.3f, MasterAudio.PlaylistMasterVolume);
		Assert.Equal(0.6f, MasterAudio.MasterVolumeLevel);
	}

	[Fact]
	public void ApplyingAVolumeSavesAndPlaysIt() {
		Start("MainMenu");
		Get<Slider>("Music Slider").value = 0.4f;
		Get<Slider>("SFX Slider").value = 0.7f;
		// OnApply saves and plays only the music value; the SFX volume stays at 1 until
		// OnApplySFX.
		Do("click OnApply");
		Assert.Equal(0.4f, PlayerPrefs.GetFloat("VolumeLevel"));
		Assert.Equal(0.4f, MasterAudio.PlaylistMasterVolume);
		Assert.Equal(1f, MasterAudio.MasterVolumeLevel);
		Do("click OnApplySFX");
		Assert.Equal(0.7f, PlayerPrefs.GetFloat("SFXVolumeLevel"));
		Assert.Equal(0.7f, MasterAudio.MasterVolumeLevel);
	}

	[Fact]
	public void BackKeyTogglesTheQuitPromptAndMenuButtonsAct() {
		Start("MainMenu");
		GameObject warning = Script<MainMenuBttn_Click>().warning_panel;
		// Escape toggles the quit warning and locks the Setting and Instruction buttons while the
		// warning is open.
		Do("key escape");
		Assert.True(warning.activeSelf);
		Assert.False(Get<Button>("Setting_bttn").interactable);
		Assert.False(Get<Button>("Instruction_bttn").interactable);
		Do("key escape");
		Assert.False(warning.activeSelf);
		Assert.True(Get<Button>("Setting_bttn").interactable);
		Do("key escape", "click warning_cancel");
		Assert.False(warning.activeSelf);
		Assert.True(Get<Button>("Instruction_bttn").interactable);
		Do("click Quit_app");
		Assert.True(Engine.quit);
		Do("click play");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void CarSelectionStepsWithinFourCarsAndMovesTheCamera() {
		Start("CarSelection");
		Vector3 start = Find("Main Camera").transform.position;
		Do("click right_bttn", "wait 1");
		Assert.True(Get<Button>("Left_Bttn").interactable);
		Assert.True(Get<Button>("Right_Bttn").interactable);
		Assert.Equal("car2", PlayerPrefs.GetString("Carname"));
		Vector3 now = Find("Main Camera").transform.position;
		// One step right moves the camera only along z, by at least 1 unit within a second and no
		// further than -124.82.
		Assert.InRange(now.z, start.z + 1, -124.82f);
		Assert.Equal(start.x, now.x);
		Assert.Equal(start.y, now.y);
		// Starting from car2, three more steps would reach 5, but the count stops at 4.
		Do("click right_bttn", "click right_bttn", "click right_bttn");
		Assert.Equal(4, CarSelection.carNumber);
		// Four steps left from 4 stop at 1, which also disables the left button.
		Do("click left_bttn", "click left_bttn", "click left_bttn", "click left_bttn");
		Assert.Equal(1, CarSelection.carNumber);
		Assert.False(Get<Button>("Left_Bttn").interactable);
		Do("click Drive_bttn");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Start("CarSelection");
		Do("click Back_bttn");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void LevelButtonsUnlockUpToLevelCompletedAndLoadTheirLevel() {
		PlayerPrefs.SetInt("LevelCompleted", 3);
		Start("LevelSelection");
		for (int n = 1; n <= 20; n++) {
			// Levels unlock up to LevelCompleted + 1, so a saved 3 unlocks levels 1 to 4.
			Assert.Equal(n <= 4, Get<Button>("Level" + n + "_bttn").interactable);
			Assert.Equal("LEVEL \n" + n, Find("Level" + n + "_bttn").transform.GetChild(0).GetComponent<Text>().text);
		}
		PlayerPrefs.SetInt("LevelCompleted", 25);
		Start("LevelSelection");
		// A saved 25 is written back as 19, and Level20 is still unlocked.
		Assert.Equal(19, PlayerPrefs.GetInt("LevelCompleted"));
		Assert.True(Get<Button>("Level20_bttn").interactable);
		Do("click Level7");
		Assert.Equal("Level7", Application.loadedLevelName);
		Start("LevelSelection");
		Do("click LevelSelection_Back");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Start("LevelSelection");
		Do("key escape");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void PagingEasesTheContainerAndSwipesStayWithinTheLevels() {
		Start("LevelSelection");
		RectTransform container = Get<Image>("BtnContainer").rectTransform;
		// Two page clicks put the container width between 500 and 1000 after a second, and between
		// 990 and 1000 after 5 seconds.
		Do("click right_bttn", "click right_bttn", "wait 1");
		Assert.InRange(container.sizeDelta.x, 500, 1000);
		Do("wait 4");
		Assert.InRange(container.sizeDelta.x, 990, 1000);

		Start("LevelSelection");
		container = Get<Image>("BtnContainer").rectTransform;
		// Nine leftward swipes settle the width between 8400 and 8500.
		for (int i = 0; i < 9; i++) Do("swipe 600 100 100 100");
		Do("wait 5");
		Assert.InRange(container.sizeDelta.x, 8400, 8500);

		Start("LevelSelection");
		container = Get<Image>("BtnContainer").rectTransform;
		// A rightward swipe after one page click brings the width back to within 10 of 0.
		Do("click right_bttn", "swipe 100 100 600 100", "wait 5");
		Assert.InRange(container.sizeDelta.x, 0, 10);
	}
}
