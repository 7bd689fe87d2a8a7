/*
 * Plays Level3 and checks the countdown, the distance readout, parking and car handover, lives,
 * the timer, pausing, cameras and the interstitial ad. The first number in PText is lives and the
 * second is spots left. Panel 0 is shown on completion, 1 on failure, 4 on time-out, 3 on pause, 6
 * during the countdown and 9 for the quit warning.
 */
using GoogleMobileAds.Api;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Session {
	static void ParkAll() {
		// Each 5-second wait is the handover delay shown in the parking test, after which the next
		// spot exists.
		Do("enter Spot1Trigger Car1", "wait 5", "enter Spot2Trigger Car2", "wait 5", "enter Spot3Trigger Car1", "wait 5");
	}

	[Fact]
	public void LevelStartCountsDownWithTheTimeLimitAndTheFirstSpot() {
		Start("Level3");
		Text countdown = Get<Text>("Countdown");
		// During the countdown only panel 6 is up, and the timer holds its 300-second limit.
		Assert.True(Shown(6));
		Assert.Equal(300f, timer.timeLeft);
		Assert.NotNull(Find("Spot1"));
		Assert.Null(Find("Spot2"));
		Assert.Null(Find("Spot3"));
		Assert.Equal("3 / P : 3", PText());
		Do("wait 0.1");
		// The countdown shows 3 at 0.1 seconds, then steps once a second to GO! at 3.1 seconds.
		// Panel 8 is up by 4.1 seconds, and Car1 stays kinematic until startGame is clicked.
		Assert.Equal("3", countdown.text);
		Do("wait 1");
		Assert.Equal("2", countdown.text);
		Do("wait 1");
		Assert.Equal("1", countdown.text);
		Do("wait 1");
		Assert.Equal("GO!", countdown.text);
		Do("wait 1");
		Assert.True(Shown(8));
		Assert.True(Find("Car1").rigidbody.isKinematic);
	}

	[Fact]
	public void DrivingShowsTheDistanceToTheSpot() {
		Drive("Level3");
		Assert.True(Shown(5, 7));
		Assert.False(Find("Car1").rigidbody.isKinematic);
		Assert.Equal(13810f, Find("Car1").rigidbody.mass);
		Vector3 spot = Find("Spot1").transform.position;
		// The readout scales world distance down: 100 units from Spot1 reads "0.1". At the spot it
		// reads "0" and the arrow is hidden.
		Do("move Car1 " + (spot.x + 100) + " 0 " + spot.z, "wait 0.02");
		Assert.Equal("0.1", Get<Text>("Distance_mesh").text);
		Assert.True(Get<Renderer>("Arrow").enabled);
		Do("move Car1 " + spot.x + " 0 " + spot.z, "wait 0.02");
		Assert.Equal("0", Get<Text>("Distance_mesh").text);
		Assert.False(Get<Renderer>("Arrow").enabled);
	}

	[Fact]
	public void ParkingEachSpotMovesOnAndTheLastCompletesTheLevel() {
		Drive("Level3");
		float time = timer.timeLeft;
		Do("enter Spot1Trigger Car1");
		// A park with no collision adds 10 seconds; the collision test shows that a park after a
		// hit adds none.
		Assert.Equal(time + 10, timer.timeLeft);
		Do("wait 5");
		Assert.NotNull(Find("Spot2"));
		Assert.Null(Find("Spot1"));
		GameObject car1 = Find("Car1"), car2 = Find("Car2");
		foreach (string part in new[] { "CarControl", "CarSettings", "CarVisuals", "CarSound" }) {
			Assert.True(((Behaviour)car2.GetComponent(part)).enabled);
			// All four driving components move from Car1 to Car2. Car1 is left kinematic with a
			// drag of 3.
			Assert.False(((Behaviour)car1.GetComponent(part)).enabled);
		}
		Assert.False(car2.rigidbody.isKinematic);
		Assert.True(car1.rigidbody.isKinematic);
		Assert.Equal(3f, car1.rigidbody.drag);
		Assert.Equal("3 / P : 2", PText());
		Vector3 toSpot = Find("Spot2").transform.position - Find("Arrow").transform.position;
		// The arrow points at Spot2 if its forward vector, stretched to the distance to the spot,
		// ends within 0.01 of the spot.
		Vector3 pointing = Find("Arrow").transform.rotation * Vector3.forward * toSpot.magnitude - toSpot;
		Assert.True(pointing.magnitude < 0.01f);

		Do("enter Spot2Trigger Car2", "wait 5", "enter Spot3Trigger Car1", "wait 5");
		Assert.True(Shown(0));
		// With three clean parks, 310.4 seconds left gives 3000 + 1500 + 20 × 310 = 10700.
		int score = 3 * 1000 + 3 * 500 + (int)timer.timeLeft * 20;
		Assert.Equal("Score : " + score, Get<Text>("score_txt").text);
		Assert.Equal(score, PlayerPrefs.GetInt("TotalScore"));
		Assert.Equal(3, PlayerPrefs.GetInt("LevelCompleted"));

		// Replaying a lower level keeps the higher LevelCompleted already saved.
		PlayerPrefs.SetInt("LevelCompleted", 5);
		Drive("Level3");
		ParkAll();
		Assert.Equal(5, PlayerPrefs.GetInt("LevelCompleted"));

		// Finishing Level20 shows panel 2 instead of panel 0, and the saved 5 stays as it is.
		Drive("Level20");
		ParkAll();
		Assert.True(Shown(2));
		Assert.Equal(5, PlayerPrefs.GetInt("LevelCompleted"));
	}

	[Fact]
	public void CollisionsCostLivesAndTheCleanBonusUntilTheLevelFails() {
		Drive("Level3");
		// Each hit takes one life, and the collision sprite is hidden again within 1.6 seconds.
		Do("enter GamePlay Obstacle");
		Assert.Equal("2 / P : 3", PText());
		Assert.True(Get<Image>("CollisionSprite").enabled);
		Do("wait 1.6");
		Assert.False(Get<Image>("CollisionSprite").enabled);
		float time = timer.timeLeft;
		Do("enter Spot1Trigger Car1");
		Assert.Equal(time, timer.timeLeft);
		// After the third hit the driving panels are still up at 1.4 seconds, and panel 1 replaces
		// them by 1.6 seconds. The score is 1000, with no time or clean bonus.
		Do("wait 5", "enter GamePlay Obstacle", "wait 1.6", "enter GamePlay Obstacle", "wait 1.4");
		Assert.True(Shown(5, 7));
		Do("wait 0.2");
		Assert.True(Shown(1));
		Assert.Equal("Score : 1000", Get<Text>("score_txt").text);
		Assert.Equal(1000, PlayerPrefs.GetInt("TotalScore"));
	}

	[Fact]
	public void RunningOutOfTimeEndsTheLevel() {
		Drive("Level3");
		Do("wait 1");
		Assert.InRange(timer.timeLeft, 298.9f, 299.1f);
		// Timer_txt shows the whole seconds of timeLeft.
		Assert.Equal((int)timer.timeLeft + "", Get<Text>("Timer_txt").text);
		Do("enter Spot1Trigger Car1", "wait 5");
		timer.timeLeft = 1;
		// The timer stops at exactly 0 rather than going to -0.1, and panel 4 is shown.
		Do("wait 1.1");
		Assert.True(Shown(4));
		Assert.Equal(0f, timer.timeLeft);
		Assert.Equal("Score : 1000", Get<Text>("score_txt").text);
		Assert.Equal(1000, PlayerPrefs.GetInt("TotalScore"));
	}

	[Fact]
	public void PauseBackKeyAndResultButtons() {
		Start("Level3");
		// Escape during the countdown opens nothing, and time keeps running.
		Do("key escape");
		Assert.True(Shown(6));
		Assert.Equal(1f, Time.timeScale);
		Do("wait 5", "click startGame", "click Pause");
		Assert.True(Shown(3));
		Assert.Equal(0f, Time.timeScale);
		float time = timer.timeLeft;
		Do("wait 1");
		Assert.Equal(time, timer.timeLeft);
		Do("click Resume");
		Assert.True(Shown(5, 7));
		Assert.Equal(1f, Time.timeScale);
		// Escape while driving opens panel 9 and sets timeScale to 0; cancel undoes both.
		Do("key escape");
		Assert.True(Shown(9));
		Assert.Equal(0f, Time.timeScale);
		Do("click warning_cancel");
		Assert.True(Shown(5, 7));
		Assert.Equal(1f, Time.timeScale);

		// Each row pairs a button with the scene it loads from Level3.
		string[,] buttons = { { "Quit_app", "LevelSelection" }, { "Level", "LevelSelection" }, { "Menu", "MainMenu" }, { "Retry", "Level3" }, { "Next", "Level4" } };
		for (int i = 0; i < buttons.GetLength(0); i++) {
			Start("Level3");
			Do("click " + buttons[i, 0]);
			Assert.Equal(buttons[i, 1], Application.loadedLevelName);
		}
	}

	[Fact]
	public void CamerasAlternateAndFollowTheirCar() {
		Drive("Level3");
		// The argument picks the camera: 1 turns on Camera3 alone, with its AudioListener, and 0
		// turns on Camera4.
		Do("click changeCamera 1");
		for (int i = 1; i <= 4; i++) {
			Assert.Equal(i == 3, Get<Camera>("Camera" + i).enabled);
			Assert.Equal(i == 3, Get<AudioListener>("Camera" + i).enabled);
		}
		Do("click changeCamera 0");
		Assert.True(Get<Camera>("Camera4").enabled);
		Assert.False(Get<Camera>("Camera3").enabled);
		// Camera2 toggles the map camera and sets the CameraMini alpha to 40/255 when off and 1
		// when on.
		Do("click Camera2");
		Assert.False(Get<Camera>("Map Camera").enabled);
		Assert.Equal(40 / 255f, Get<Image>("CameraMini").color.a);
		Do("click Camera2");
		Assert.True(Get<Camera>("Map Camera").enabled);
		Assert.Equal(1f, Get<Image>("CameraMini").color.a);

		Transform camera = Find("Camera3").transform, car = Find("Car1").transform;
		float before = (camera.position - car.position).magnitude;
		Do("wait 0.5");
		// The chase camera closes on the car by more than 10 units in half a second and settles 5
		// units behind it on z.
		Assert.True((camera.position - car.position).magnitude < before - 10);
		Assert.Equal(car.position.z - 5, camera.position.z, 3);
	}

	[Fact]
	public void EachShownInterstitialFlipsTheAdUnit() {
		PlayerPrefs.SetString("Admob", "GM");
		// The interstitial field is private, so it is read from the GamePlay instance by
		// reflection.
		FieldInfo ad = typeof(GamePlay).GetField("interstitial", BindingFlags.NonPublic | BindingFlags.Instance);
		Drive("Level3");
		// Starting the level sets Admob to "Testing" and loads the second unit ID. A pause sets
		// Admob back to "GM", a second pause leaves it there, and after Resume the field holds the
		// first unit ID.
		Assert.Equal("Testing", PlayerPrefs.GetString("Admob"));
		Assert.Equal("YOUR_INTERSTITIAL_AD_UNIT_ID_2", ((InterstitialAd)ad.GetValue(Play())).adUnitId);
		Do("click Pause");
		Assert.Equal("GM", PlayerPrefs.GetString("Admob"));
		Do("click Pause");
		Assert.Equal("GM", PlayerPrefs.GetString("Admob"));
		Do("click Resume");
		Assert.Equal("YOUR_INTERSTITIAL_AD_UNIT_ID_1", ((InterstitialAd)ad.GetValue(Play())).adUnitId);
	}
}
