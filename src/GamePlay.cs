/*
 * Runs one parking level: it places the first car, counts down, then tracks the current parking
 * area, the lives left and the time bonus until the level ends. Start launches Initialize, which
 * calls loadCar, loadGameAssets and loadConfigure in that order and then waits on panel 8 until
 * startGame releases the car. Each park reported by ParkingTrigger goes through enemyDown to
 * playAnimation, which advances the counters, switches cars and finally calls LeveComplete or
 * levelFailed. Hitting a container costs a life through collisioneffect. UI panels are chosen by
 * index through SetActiveItem, with lastUi remembering which panel to restore.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DarkTonic.MasterAudio;
using GoogleMobileAds.Api;
using System;

public class GamePlay : MonoBehaviour {
	public bool takeLoad;
	public GameObject[] cam_;
	public GameObject[] UI;
	public GameObject[] parkingArea;
	public GameObject[] Players;
	public GameObject arrow;
	public GameObject shadow;
	public GameObject[] FollowArrow;
	public Camera MainCamera;
	private MonoBehaviour carControl;
	private MonoBehaviour carSetting;
	private MonoBehaviour carVisuals;
	private MonoBehaviour carSound;
	private Image CollisionSprite;
	private Text TargetText;
	private Text PText;
	private Text Distance_Text;
	private GameObject SP_Timer_bonus;
	private string levelname;
	/// <summary>
	/// Scratch list of UI panel indices, rebuilt before each SetActiveItem call.
	/// </summary>
	private int[] tempObj;
	/// <summary>
	/// 1-based index into Players. loadCar sets it to 1, and ChangeVehicle only ever yields 1 or 2
	/// because it uses car % 2 + 1.
	/// </summary>
	private int CarNumber;
	private int currentlevel;
	private int totalParking;
	/// <summary>
	/// Parking areas finished so far; Update also uses it as the index of the current target.
	/// </summary>
	private int totalParked;
	private int life;
	/// <summary>
	/// Panel to bring back in warning_cancel; the value 7 stands for the in-game pair 5 and 7.
	/// </summary>
	private int lastUi;

	/// <summary>
	/// Static, so Start resets it. LeveComplete and levelFailed check it and clear it, so only the
	/// first end screen runs.
	/// </summary>
	public static bool GameStart;
	public static float heightLimit;
	public static float totalContainer;
	public static float totalObject;
	public static int ParkingAreaLeft;
	private bool vehicleInMotion;
	private GameObject closest;
	public static GameObject respawnObject;
	public static GameObject objContainer;
	private bool tembBool;
	private bool sceneLoaded;
	/// <summary>
	/// Chooses which of the active car's two cameras changeCamera enables next.
	/// </summary>
	private bool camA = true;
	private bool miniCamera;
	private bool cleanDriving;
	private GameObject player;
	public static GameObject parkingBG;

	public static bool harvesting;

	public static int levelDone;
	
	private Material skyBoxMaterial;
	/// <summary>
	/// One row per car, holding {distance, height} for the follow cameras, indexed by CarNumber -
	/// 1.
	/// </summary>
	private float[,] cameraP = new float[,] {
		{10,200},
		{10 ,50},
	};
	/// <summary>
	/// One row per car and one column per level 1 to 20, in seconds before loadGameAssets scales
	/// them by 1.5.
	/// </summary>
	private int[,] levelTimer = new int[,] {
		{100, 150, 200, 240, 350, 310, 320, 230, 270, 340, 520, 380, 290, 300, 340, 320, 290, 350, 480, 330},
		{70, 85, 130, 140, 170, 170, 220, 260, 240, 240, 260, 290, 330, 150, 370, 480, 420, 420, 490, 490},
	};

	// Create a new banner view.
	private BannerView bannerView;

	// Create an interstitial.
	private InterstitialAd interstitial;

	private string admobid;
	/// <summary>
	/// Statics and Time.timeScale persist across scene loads, so Start resets them before every
	/// level. A missing volume key in PlayerPrefs reads as 0.
	/// </summary>
	void Start () {
		RequestInterstitial();

		cleanDriving = true;
		harvesting = false;
		levelDone = 0;
     	GameStart = false;
		miniCamera = false;
     
		Time.timeScale = 1;
		MasterAudio.PlaylistMasterVolume = PlayerPrefs.GetFloat ("VolumeLevel");
		MasterAudio.MasterVolumeLevel = PlayerPrefs.GetFloat ("SFXVolumeLevel");
		sceneLoaded = false;
		Debug.Log (0 + "  hahahaahahah");			
		StartCoroutine (Initialize ());
	}

	/// <summary>
	/// Runs only while a target remains and the game is running; it points the arrow at the current
	/// area and shows the distance to it.
	/// </summary>
	void Update () {
		if(totalParked < parkingArea.Length && GameStart){
			Vector3 vectorToTarget = (Players[CarNumber-1].transform.position - parkingArea[totalParked].transform.position);
			// Uses the squared distance divided by 100000, rounded to two decimals. At 120 units:
			// 14400 / 100000 = 0.144, then *100 = 14.4, which rounds to 14, giving 0.14.
			float KMdistance = Mathf.Round(vectorToTarget.sqrMagnitude / 100000*100)/100;
			arrow.transform.LookAt(parkingArea[totalParked].transform);
			// The arrow hides once the rounded value reaches 0.01, which means a squared distance
			// below about 1500.
			if(KMdistance <= 0.01f){
				arrow.transform.renderer.enabled = false;
			}else{
				arrow.transform.renderer.enabled = true;
			}
			Distance_Text.text = KMdistance + "";
			// Keeps this object on the active car, so OnTriggerEnter below fires where the car is.
			transform.rotation = Players[CarNumber-1].transform.rotation;
			transform.position = Players[CarNumber - 1].transform.position;
		}

		// Escape works only after startGame has set sceneLoaded. It opens panel 9 and freezes
		// time; warning_cancel undoes both.
		if (Input.GetKeyDown(KeyCode.Escape) && sceneLoaded) {
			tempObj = new int[]{9};
			SetActiveItem(tempObj);
			Time.timeScale = 0;			
		}
	}

	/// <summary>
	/// The order matters: loadCar sets CarNumber before loadGameAssets indexes arrays with it, and
	/// loadGameAssets finds PText before onNewTarget (from loadConfigure) writes to it.
	/// </summary>
	IEnumerator Initialize() {
		loadCar();
		loadGameAssets ();
		loadConfigure();
		tempObj = new int[]{6};
		SetActiveItem(tempObj);
		lastUi = 6;
		yield return new WaitForSeconds(0.01f);
		UI[6].transform.GetChild(0).GetComponent<Text>().text = "3";
		yield return new WaitForSeconds(1);
		UI[6].transform.GetChild(0).GetComponent<Text>().text = "2";
		yield return new WaitForSeconds(1);
		UI[6].transform.GetChild(0).GetComponent<Text>().text = "1";
		yield return new WaitForSeconds(1);
		UI[6].transform.GetChild(0).GetComponent<Text>().text = "GO!";
		yield return new WaitForSeconds(1);
		// The car stays kinematic until startGame. An interstitial can be shown once, so a new one
		// is requested right after.
		Players[CarNumber-1].rigidbody.isKinematic = true;
		ShowInterstitial();
		tempObj = new int[]{8};
		SetActiveItem(tempObj);
		lastUi = 8;
		RequestInterstitial();
	}

	/// <summary>
	/// Shows panels 5 and 7 together, gives the car back to physics with its driving mass, and
	/// enables the Escape menu.
	/// </summary>
	public void startGame() {
		GameStart = true;
		tempObj = new int[]{5, 7};
		SetActiveItem(tempObj);
		lastUi = 7;
		Players[CarNumber-1].rigidbody.isKinematic = false;
		Players[CarNumber-1].rigidbody.mass = 13810;
		sceneLoaded = true;
		PlayerCamera._distance = 5;
		PlayerCamera._height = 45;
	}

	/// <summary>
	/// Starts on the first car and passes it to ParkingTrigger, which stores the car that is meant
	/// to park.
	/// </summary>
	public void loadCar() {
		CarNumber = 1;
		Players[CarNumber-1].rigidbody.isKinematic = true;
		transform.rotation = Players[CarNumber-1].transform.rotation;
		transform.position = Players[CarNumber-1].transform.position;
		ParkingTrigger.PlayerCar = Players[CarNumber-1];
		GameStart = true;
	}

	public void loadGameAssets () {
		PlayerCameraATM._distance = cameraP[(CarNumber - 1),0];
		PlayerCameraATM._height = cameraP[(CarNumber - 1), 1];

		PlayerCamera._distance = cameraP[(CarNumber - 1),0];
		PlayerCamera._height = cameraP[(CarNumber - 1), 1];
		string levelname = Application.loadedLevelName;
		// Splits the scene name on lowercase 'l', so "Level12" gives ["Leve", "12"] and the level
		// is 12. If the second piece is not a number, int.Parse throws.
		var arrTemp = levelname.Split('l');
		currentlevel = int.Parse (arrTemp [1]);
		timer.currentLevel = currentlevel;
		// For example, Level3 with car 1 gives 200 * 1.5 = 300 seconds.
		float timeLeft = levelTimer [(CarNumber - 1), currentlevel - 1] * 1.5f;
		timer.timeLeft = (int)timeLeft;
		CollisionSprite=GameObject.Find("CollisionSprite").GetComponent<Image> ();
		CollisionSprite.enabled=false;
		//========Find TotalParkingArea=========
		for(int i = 0; i < parkingArea.Length; i++){
			// Each pass picks parkingArea[CarNumber - 1], so objContainer ends as that area and
			// totalObject as its child count.
			objContainer = parkingArea[CarNumber-1];
			totalObject = objContainer.transform.childCount;
		}
		SP_Timer_bonus = GameObject.Find("SP_Timer_bonus");
		SP_Timer_bonus.SetActive(false);
		Image img = GameObject.Find("SP_Health_bttn").GetComponent<Image>(); 
		img.color = new Color(255, 255, 255, 0.5f);
		//===================================
		//================Player Life========
		life = 3;
		//===================================
		PText = GameObject.Find("P_txt").GetComponent<Text>();
		PText.resizeTextMaxSize = 20;
		Distance_Text = GameObject.Find("Distance_mesh").GetComponent<Text>();
		Distance_Text.fontSize = 20;
		Distance_Text.resizeTextForBestFit = true;
		Distance_Text.resizeTextMaxSize = 20;
		Distance_Text.horizontalOverflow = HorizontalWrapMode.Overflow;
		// The third child of the distance label's parent holds the unit text.
		Distance_Text.transform.parent.GetChild(2).GetComponent<Text>().text = " km";
		//==============Display Shadow==========
		shadow.SetActive(true);
		shadow.transform.localPosition = new Vector3(0,0.02f,0);
		// Each car gets its own shadow footprint.
		if(CarNumber == 1){
			shadow.transform.localScale = new Vector3(2.5f, 0.55f, 1);
		}
		if(CarNumber == 2){
			shadow.transform.localScale = new Vector3(2.6f, 0.7f, 1);
		}
		//======================================
	}

	public void loadConfigure() {
		// At first every area counts as left, so onNewTarget shows area 0.
		totalParking = parkingArea.Length;

		ParkingAreaLeft = totalParking;

		onNewTarget();
	}

	public void warning_cancel(){
		Time.timeScale = 1;
		// A lastUi of 7 means the in-game HUD, which needs panel 5 as well.
		if(lastUi == 7){
			tempObj = new int[]{5, 7};
			SetActiveItem(tempObj);
		}else{
			tempObj = new int[]{lastUi};
			SetActiveItem(tempObj);
		}
	}

	public void Quit_app(){
		Time.timeScale = 1;
		Application.LoadLevel("LevelSelection");
	}

	//refreshes Targetmenu
	public void onNewTarget()
	{ 
		// Nothing is left to show once every area is parked.
		if(ParkingAreaLeft == 0){
			return;
		}
		for (int i = 0; i < totalParking; i++) {
			parkingArea[i].SetActive (false);
			tembBool = !tembBool;
		}
		// totalParking - ParkingAreaLeft is the number already parked, so with 3 areas and 2 left,
		// area 1 is shown.
		parkingArea[totalParking-ParkingAreaLeft].SetActive (true); 
		PText.text = life+" / P : "+ ParkingAreaLeft;
	}

	/// <summary>
	/// This is the entry point ParkingTrigger calls when the car enters an area.
	/// </summary>
	public void enemyDown() {
		StartCoroutine( playAnimation() );
	}

	public IEnumerator collisioneffect()
	{
		// A hit clears cleanDriving, which forfeits the next park's time bonus. At zero lives the
		// level fails after the 1.5 s flash.
		life--;
		cleanDriving = false;
		if(life > 0){
			PText.text = life+" / P : "+ ParkingAreaLeft;
		}
		CollisionSprite.enabled=true;
		yield return new WaitForSeconds (1.5f);
		CollisionSprite.enabled=false;
		if(life <= 0) {
			levelFailed();
		}
	}
	//collision
	private void OnTriggerEnter(Collider collider){
		Debug.Log(collider.gameObject.name);
		// Only objects tagged "Container" cost a life.
		if(collider.gameObject.tag == "Container"){
			Debug.Log(collider.gameObject.name);
			StartCoroutine(collisioneffect());
		}
	}

	/// <summary>
	/// Hides every panel, then re-enables those whose index appears in obj. For example, {5, 7}
	/// shows just 5 and 7. Indices out of range are ignored, and an empty array hides everything.
	/// </summary>
	public void SetActiveItem(int[] obj) {
		for(int i = 0; i < UI.Length; i++) {
			UI[i].SetActive (false);
			for(int j = 0; j < obj.Length; j++) {
				if(obj[j] == i) {
					UI[i].SetActive (true);
				}
			}
		}
	}

	/// <summary>
	/// Keeps the item at 1-based position CarNumber and destroys all the others.
	/// </summary>
	public void DeleteUnusedItem(GameObject[] obj) {
		var i=0;
		foreach(GameObject item in obj) {
			i++;
			if(i == CarNumber) {
				item.SetActive(true);
			}else{
				Destroy(item);				
			}
		}
	}
	//Paused
	public void Pause()
	{
		// Pausing may show an interstitial, then freezes time and opens panel 3. Resume restores
		// the HUD and requests the next ad.
		ShowInterstitial();
		Debug.Log("Pause");
		Time.timeScale = 0;
		tempObj = new int[]{3};
		SetActiveItem(tempObj);
		lastUi = 3;
	}
	public void Resume()
	{
		Debug.Log("Resume");
		Time.timeScale = 1;
		tempObj = new int[]{5, 7};
		SetActiveItem(tempObj);
		lastUi = 7;
		RequestInterstitial();
	}
	public void Next()
	{
		Debug.Log("Next");
		// Moves on by build index, so the next level must follow this one in the build settings.
		int nextLevel = Application.loadedLevel;
		Application.LoadLevel(nextLevel+1);
	}
	public void Retry()
	{
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevelName);
		Debug.Log("Retry");
	}
	public void Level()
	{
		Debug.Log("Level");
		Time.timeScale = 1;
		Application.LoadLevel("LevelSelection");
	}
	public void Menu()
	{
		Debug.Log("Menu");
		Time.timeScale = 1;
		Application.LoadLevel("MainMenu");
	}

	public void Camera2() {
		Image img = GameObject.Find("CameraMini").GetComponent<Image>();
		Camera mini = GameObject.Find("Map Camera").GetComponent<Camera> ();

		// The first call turns the map camera off and dims its button to alpha 40 of 255. The next
		// call restores both.
		if(!miniCamera) {
			img.color = new Color32(255, 255, 255, 40);
			mini.enabled = false;
			miniCamera = !miniCamera;
		} else {
			img.color = new Color32(255, 255, 255, 255);
			mini.enabled = true;
			miniCamera = !miniCamera;
		}
	}

	public void ChangeVehicle(int car) {
		// car % 2 picks which of Players[0] and Players[1] drives. For example, totalParked 1
		// selects index 1 (CarNumber 2), and totalParked 2 selects index 0 (CarNumber 1). The
		// other car's scripts are turned off, and it is frozen with drag 3.
		int playerNumber = car % 2;
		for(int i = 0; i < Players.Length; i++) {
			carControl = Players[i].GetComponent("CarControl") as MonoBehaviour;
			carSetting = Players[i].GetComponent("CarSettings") as MonoBehaviour;
			carVisuals = Players[i].GetComponent("CarVisuals") as MonoBehaviour;
			carSound = Players[i].GetComponent("CarSound") as MonoBehaviour;
			Players[i].rigidbody.mass = 13810;
			if(playerNumber == i) {
				carSound.enabled = true;
				carControl.enabled = true;
				carSetting.enabled = true;
				carVisuals.enabled = true;
				Players[i].rigidbody.drag = 0;
				Players[i].rigidbody.isKinematic = false;
			} else {
				carSound.enabled = false;
				carControl.enabled = false;
				carSetting.enabled = false;
				carVisuals.enabled = false;
				Players[i].rigidbody.drag = 3;
				Players[i].rigidbody.isKinematic = true;
			}
		}
		CarNumber = car % 2 + 1;
		Debug.Log (CarNumber);
		ParkingTrigger.PlayerCar = Players [CarNumber - 1];
	}

	public void LeveComplete() {
		// The GameStart guard stops a second call from saving a second time.
		if (!GameStart)
			return;
		GameStart = false;
		Players[CarNumber-1].rigidbody.isKinematic = true;
		int LevelCompleted = PlayerPrefs.GetInt("LevelCompleted");
		// Only levels 1 to 19 raise the stored progress.
		if(currentlevel > LevelCompleted && currentlevel < 20){
			PlayerPrefs.SetInt("LevelCompleted", currentlevel);
		}
		// The final level shows panel 2 instead of the usual completion panel 0.
		if(Application.loadedLevelName == "Level20") {
			tempObj = new int[]{2};
			SetActiveItem(tempObj);
			lastUi = 2;
		} else {
			tempObj = new int[]{0};
			lastUi = 0;
			SetActiveItem(tempObj);
		}
		ShowInterstitial();
		// For example, 3 parked, 2 lives and 45 seconds left give 3000 + 1000 + 900 = 4900. This
		// is added to the saved TotalScore.
		int score = totalParked*1000+life*500+(int)timer.timeLeft*20;
		int total = PlayerPrefs.GetInt("TotalScore")+score;
		PlayerPrefs.SetInt("TotalScore", total);
		Text ScoreText = GameObject.Find("score_txt").GetComponent<Text>(); 
		ScoreText.transform.localScale = new Vector2(0.85f, 0.85f);
		ScoreText.text = "Score : "+score;
	}

	public IEnumerator playAnimation() {
		// Drag 3 brakes the parked car. If it drove without a hit since the last park, 10 seconds
		// are added and the bonus label shows for 2 s.
		Players[CarNumber-1].rigidbody.drag = 3;
		if(cleanDriving){
			SP_Timer_bonus.SetActive(true);
			timer.timeLeft+=10;
		}
		yield return new WaitForSeconds (2f);
		cleanDriving = true;
		SP_Timer_bonus.SetActive(false);

		ParkingAreaLeft--;
		totalParked++;
		if(ParkingAreaLeft > 0){
			parkingArea[totalParking-ParkingAreaLeft].SetActive (true);
		}
		// The camera pulls out to 10/100 while ChangeVehicle hands control to the other car, then
		// returns to 5/45 two seconds later.
		PlayerCamera._distance = 10;
		PlayerCamera._height = 100;
		Players[CarNumber-1].rigidbody.isKinematic = true;
		if(ParkingAreaLeft > 0){
			ChangeVehicle(totalParked);
		}
		yield return new WaitForSeconds (1f);
		yield return new WaitForSeconds (1f);
		if(ParkingAreaLeft > 0){
			PlayerCamera._distance = 5;
			PlayerCamera._height = 45;
		}

		PText.text = life+" / P : "+ ParkingAreaLeft;
		// Clearing this lets ParkingTrigger accept the next park.
		ParkingTrigger.parked=false;	
		// After the last area, the remaining lives decide between the fail and complete screens.
		if(ParkingAreaLeft <= 0){
			if(life <= 0){
				Debug.Log("levelFaild");
				levelFailed();
			}else{
				Debug.Log("LeveComplete");
				LeveComplete();
			}
		}
		yield return new WaitForSeconds (0.5f);
	}

	public void Timeup() {
		ShowInterstitial();
		Players[CarNumber-1].rigidbody.isKinematic = true;
		GameStart = false;
		tempObj = new int[]{4};
		lastUi = 4;
		SetActiveItem(tempObj);
		Text ScoreText = GameObject.Find("score_txt").GetComponent<Text>(); 
		// Time-up scores only the parked areas, so 2 parked gives 2000.
		int score = totalParked*1000;
		int total = PlayerPrefs.GetInt("TotalScore")+score;
		PlayerPrefs.SetInt("TotalScore", total);
		ScoreText.transform.localScale = new Vector2(0.85f, 0.85f);
		ScoreText.text = "Score : "+score;
	}

	public void levelFailed() {
		// Scores and saves once, as LeveComplete does.
		if (!GameStart)
			return;
		ShowInterstitial();
		GameStart = false;
		tempObj = new int[]{1};
		lastUi = 1;
		SetActiveItem(tempObj);
		PlayerCamera._distance = 10;
		PlayerCamera._height = 50;
		Players[CarNumber-1].rigidbody.isKinematic = true;
		Text ScoreText = GameObject.Find("score_txt").GetComponent<Text>(); 
		// Clamps life so that a negative count never stays stored.
		if(life <= 0) {
			life = 0;
		}
		int score = totalParked*1000;
		ScoreText.transform.localScale = new Vector2(0.85f, 0.85f);
		ScoreText.text = "Score : "+score;
		int total = PlayerPrefs.GetInt("TotalScore")+score;
		PlayerPrefs.SetInt("TotalScore", total);
	}

	public void changeCamera(int mode) {
		for(int i = 0; i < cam_.Length; i++) {
			// Every camera and listener is switched off first, so only one AudioListener is active
			// afterwards.
			cam_[i].GetComponent<Camera>().farClipPlane = 230;
			cam_[i].GetComponent<Camera>().enabled = false;
			cam_[i].GetComponent<AudioListener>().enabled = false;
		}
		// Mode 1 forces the first camera; any other mode alternates between the car's two cameras.
		if(mode == 1) camA = true;
		// Maps car 1 to cameras 2 and 3, and car 2 to cameras 0 and 1.
		int[,] carCameras = new int[,]{
			{2,3},
			{0,1},
		};
		if(camA) {
			cam_[carCameras[CarNumber-1,0]].GetComponent<Camera>().enabled = true;
			cam_[carCameras[CarNumber-1,0]].GetComponent<AudioListener>().enabled = true;
			camA = !camA;
		} else {
			cam_[carCameras[CarNumber-1,1]].GetComponent<Camera>().enabled = true;
			cam_[carCameras[CarNumber-1,1]].GetComponent<AudioListener>().enabled = true;
			camA = !camA;
		}
	}

	#region Admob Function
	private void RequestBanner()
	{
		string adUnitId = "YOUR_BANNER_AD_UNIT_ID";

		// Create a 320x50 banner at the top of the screen.
		bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);

		// Register for ad events.
		bannerView.AdLoaded += HandleAdLoaded;
		bannerView.AdFailedToLoad += HandleAdFailedToLoad;
		bannerView.AdOpened += HandleAdOpened;
		bannerView.AdClosing += HandleAdClosing;
		bannerView.AdClosed += HandleAdClosed;
		bannerView.AdLeftApplication += HandleAdLeftApplication;
		// Load a banner ad.
		bannerView.LoadAd(createAdRequest());
	}

	private void RequestInterstitial()
	{
		// ShowInterstitial flips the "Admob" preference after each show, so successive requests
		// alternate between the two ad units.
		admobid = PlayerPrefs.GetString("Admob");
		string adUnitId = "";
		if(admobid == "GM"){
			adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID_1";
		}else{
			adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID_2";
		}

		// Create an interstitial.
		interstitial = new InterstitialAd(adUnitId);

		// Register for ad events.
		interstitial.AdLoaded += HandleInterstitialLoaded;
		interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitial.AdOpened += HandleInterstitialOpened;
		interstitial.AdClosing += HandleInterstitialClosing;
		interstitial.AdClosed += HandleInterstitialClosed;
		interstitial.AdLeftApplication += HandleInterstitialLeftApplication;

		interstitial.LoadAd(createAdRequest());
	}

	/// <summary>
	/// All ads here share one request built with test devices, a keyword and targeting extras.
	/// </summary>
	private AdRequest createAdRequest() {
		return new AdRequest.Builder()
			.AddTestDevice(AdRequest.TestDeviceSimulator)
			.AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
			.AddKeyword("game")
			.SetGender(Gender.Male)
			.SetBirthday(new DateTime(1985, 1, 1))
			.TagForChildDirectedTreatment(false)
			.AddExtra("color_bg", "9B30FF")
				.Build();
	}

	private void ShowInterstitial()
	{
		// Nothing is shown if the ad has not loaded yet, and the preference then stays unchanged.
		if (interstitial.IsLoaded()) {

			if(admobid == "GM"){
				PlayerPrefs.SetString("Admob","Testing");
			}else{
				PlayerPrefs.SetString("Admob","GM");
			}
			interstitial.Show();
		}else{
			print("Interstitial is not ready yet.");
		}
	}

	#region Banner callback handlers
	/// <summary>
	/// The banner and interstitial handlers below only log the event.
	/// </summary>
	public void HandleAdLoaded(object sender, EventArgs args)
	{
		print("HandleAdLoaded event received.");
	}

	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleFailedToReceiveAd event received with message: "
			+ args.Message);
	}

	public void HandleAdOpened(object sender, EventArgs args)
	{
		print("HandleAdOpened event received");
	}

	private void HandleAdClosing(object sender, EventArgs args)
	{
		print("HandleAdClosing event received");
	}

	public void HandleAdClosed(object sender, EventArgs args)
	{
		print("HandleAdClosed event received");
	}

	public void HandleAdLeftApplication(object sender, EventArgs args)
	{
		print("HandleAdLeftApplication event received");
	}
	#endregion

	#region Interstitial callback handlers

	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		print("HandleInterstitialLoaded event received.");
	}

	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleInterstitialFailedToLoad event received with message: "
			+ args.Message);
	}

	public void HandleInterstitialOpened(object sender, EventArgs args)
	{
		print("HandleInterstitialOpened event received");
	}

	void HandleInterstitialClosing(object sender, EventArgs args)
	{
		print("HandleInterstitialClosing event received");
	}

	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
		print("HandleInterstitialClosed event received");
	}

	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
		print("HandleInterstitialLeftApplication event received");
	}
	#endregion
	#endregion
}
