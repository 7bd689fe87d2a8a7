// The host's scene builders: for each level, in build order, the objects that its scripts find, hold in
// public fields or touch, with the fields set as Unity's Inspector would. Scenes themselves are not here.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Levels {
	public static void Register() {
		if (Engine.levels.Count > 0) return;
		Engine.Register("MainMenu", BuildMainMenu);
		Engine.Register("CarSelection", BuildCarSelection);
		Engine.Register("LevelSelection", BuildLevelSelection);
		for (int n = 1; n <= 20; n++) {
			int level = n;
			Engine.Register("Level" + n, () => BuildLevel(level));
		}
	}

	static GameObject Obj(string name, GameObject parent, params Type[] components) {
		GameObject go = new GameObject(name, components);
		if (parent != null) {
			go.transform.parent = parent.transform;
			go.transform.localPosition = new Vector3(0, 0, 0);
		}
		return go;
	}
	static T Add<T>(string name, GameObject parent) where T : Component {
		return Obj(name, parent, typeof(T)).GetComponent<T>();
	}

	static void BuildMainMenu() {
		MainMenuBttn_Click menu = Add<MainMenuBttn_Click>("MainMenu", null);
		menu.temp = Obj("Music Slider", null, typeof(Slider));
		menu.temp1 = Obj("SFX Slider", null, typeof(Slider));
		menu.warning_panel = Obj("Warning_panel", null);
		menu.warning_panel.SetActive(false);
		menu.Setting_bttn = Obj("Setting_bttn", null, typeof(Button));
		menu.Instruction_bttn = Obj("Instruction_bttn", null, typeof(Button));
	}

	static void BuildCarSelection() {
		CarSelection selection = Add<CarSelection>("CarSelection", null);
		selection.smooth = 2;
		selection._Camera = Obj("Main Camera", null, typeof(Camera), typeof(AudioListener));
		selection._Camera.transform.position = new Vector3(2, 5, -138.51f);
		Obj("Left_Bttn", null, typeof(Button));
		Obj("Right_Bttn", null, typeof(Button));
	}

	static void BuildLevelSelection() {
		LevelSelection selection = Add<LevelSelection>("LevelSelection", null);
		selection.smooth = 2;
		selection.btnContainer = Add<Image>("BtnContainer", null);
		selection.Levels = new GameObject[20];
		for (int i = 0; i < 20; i++) {
			selection.Levels[i] = Obj("Level" + (i + 1) + "_bttn", selection.btnContainer.gameObject, typeof(Button));
			Obj("Text", selection.Levels[i], typeof(Text));
		}
	}

	static void BuildLevel(int level) {
		GamePlay play = Add<GamePlay>("GamePlay", null);
		play.gameObject.AddComponent<Collider>();
		play.UI = new GameObject[10];
		for (int i = 0; i < 10; i++) play.UI[i] = Obj("Panel" + i, null);
		Obj("Countdown", play.UI[6], typeof(Text));
		foreach (int i in new[] { 0, 1, 2, 4 }) Obj("score_txt", play.UI[i], typeof(Text));
		GameObject driving = play.UI[7];
		Obj("P_txt", driving, typeof(Text));
		GameObject distance = Obj("Distance", driving);
		Obj("Distance_mesh", distance, typeof(Text));
		Obj("Distance_label", distance, typeof(Text));
		Obj("Distance_unit", distance, typeof(Text));
		foreach (string name in new[] { "CollisionSprite", "SP_Timer_bonus", "SP_Health_bttn", "CameraMini" }) Obj(name, driving, typeof(Image));
		Obj("Timer_txt", driving, typeof(Text), typeof(timer));
		Obj("Map Camera", null, typeof(Camera));

		play.Players = new[] { Car("Car1", 0), Car("Car2", 20) };
		// Camera1 and Camera2 follow Car2, Camera3 and Camera4 follow Car1.
		play.cam_ = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			play.cam_[i] = Obj("Camera" + (i + 1), null, typeof(Camera), typeof(AudioListener), i % 2 == 0 ? typeof(PlayerCamera) : typeof(PlayerCameraATM));
			play.cam_[i].transform.position = new Vector3(0, 80, -80);
			play.cam_[i].GetComponent<PlayerCamera>().target = play.Players[i < 2 ? 1 : 0].transform;
		}
		// Level1's field (Spot1) and trolley spot (Spot2) have no parking trigger.
		play.parkingArea = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			play.parkingArea[i] = Obj("Spot" + (i + 1), null);
			play.parkingArea[i].transform.position = new Vector3(60 * i, 0, 100);
			if (level > 1 || i == 2) Obj("Spot" + (i + 1) + "Trigger", play.parkingArea[i], typeof(ParkingTrigger), typeof(Collider));
		}
		play.arrow = Obj("Arrow", null, typeof(Renderer));
		play.shadow = Obj("Shadow", null);
		play.FollowArrow = new GameObject[0];
		Obj("Obstacle", null, typeof(Collider)).tag = "Container";
		GameObject cargo = Obj("Cargo", null);
		Obj("Box1", cargo, typeof(Collider)).tag = "D_obj";
		Obj("Box2", cargo, typeof(Collider)).tag = "D_obj";
		Obj("CargoBed", null, typeof(CountObject), typeof(Collider));
		if (level == 1) BuildHarvest(play);
	}

	static GameObject Car(string name, float x) {
		GameObject car = Obj(name, null, typeof(Rigidbody), typeof(Collider), typeof(CarControl), typeof(CarSettings), typeof(CarVisuals), typeof(CarSound));
		car.tag = "Player";
		car.transform.position = new Vector3(x, 0, 0);
		return car;
	}

	// Car1 is the harvester, Car2 the tractor with its trolley.
	static void BuildHarvest(GamePlay play) {
		for (int i = 1; i <= 3; i++) Obj("Crop" + i, play.parkingArea[0], typeof(Collider)).tag = "Enemy";
		GameObject harvester = play.Players[0];
		HarvestChopper chopper = harvester.AddComponent<HarvestChopper>();
		chopper.partical_Emitter = new ParticleEmitter[2];
		for (int i = 0; i < 2; i++) {
			chopper.partical_Emitter[i] = Add<ParticleEmitter>("Emitter" + (i + 1), harvester);
			chopper.partical_Emitter[i].emit = false;
		}
		jack unloader = Obj("Jack", harvester, typeof(jack), typeof(Collider)).GetComponent<jack>();
		unloader._jack = Obj("JackArm", unloader.gameObject, typeof(Animator));
		unloader.blower = Obj("Blower", unloader.gameObject);
		GameObject trolley = Obj("Trolley", play.Players[1], typeof(Collider));
		trolley.tag = "Container";
		unloader.trollyGrass = Obj("TrollyGrass", trolley);

		Tut tutorial = Add<Tut>("Tutorial", null);
		tutorial.tutArrow = new GameObject[3];
		for (int i = 0; i < 3; i++) tutorial.tutArrow[i] = Obj("TutArrow" + (i + 1), null, typeof(Renderer));
		tutorial.Instruction = Add<Text>("Instruction", null);
	}
}
