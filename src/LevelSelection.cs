/*
 * Runs the level-select screen. Start unlocks buttons up to the saved progress, applies the saved
 * volumes and labels each button. Update handles Escape and horizontal swipes, and every frame it
 * eases the width of the button container toward a target derived from LevelNumber. The arrow
 * buttons and swipes both change LevelNumber, which changeStat turns into that width, and the
 * LevelN methods load scenes by name.
 */
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;
public class LevelSelection : MonoBehaviour {
	
	/* if you have 100 Levels then try to create 100 canvas for Levels and Assign it to Level[] array in Inspector 
		create Level Button For waypoints */
	public GameObject[] Levels;
	public Image btnContainer;
	public float smooth;
	/// <summary>
	/// Scroll position index, kept between 0 and 17 by every method that changes it.
	/// </summary>
	int LevelNumber=0;
	
	public static int LevelCompleted;
	
	public float minSwipeDistY = 50.0f; 
    public float minSwipeDistX = 50.0f; 
    private Vector2 startPos; 
	string player_name;
	void Start () {
		for(int i=0; i <Levels.Length; i++)
		{
			Levels[i].GetComponent<Button>().interactable=false;
		}
		Debug.Log (PlayerPrefs.GetInt("LevelCompleted"));
		// Saved progress is capped at 19, so the unlock loop below reaches at most Levels[19], the
		// twentieth button.
		if(PlayerPrefs.GetInt("LevelCompleted") >= 20)
		{
			PlayerPrefs.SetInt("LevelCompleted", 19);
		}

		// The bound is inclusive: a saved value of 0 unlocks only the first button, and 4 unlocks
		// Levels[0] through Levels[4].
		for(int i=0; i <= PlayerPrefs.GetInt("LevelCompleted"); i++)
		{
			Levels[i].GetComponent<Button>().interactable=true;
		}

		// to save the sound in the beginning
		MasterAudio.PlaylistMasterVolume = PlayerPrefs.GetFloat("VolumeLevel");
		MasterAudio.MasterVolumeLevel = PlayerPrefs.GetFloat("SFXVolumeLevel");
		//To set Button Number
		for(int i=0; i <Levels.Length; i++)
		{
			// Labels are 1-based, so Levels[0] reads LEVEL 1 split over two lines.
			Levels[i].transform.GetChild(0).GetComponent<Text>().text = "LEVEL \n" +(i+1);
		}
	}
	
	void Update(){

        if(Input.GetKeyDown(KeyCode.Escape)){
			Application.LoadLevel("MainMenu");
		}
	if (Input.touchCount > 0) 
        { 
            Touch touch = Input.touches[0]; 
            switch (touch.phase) 
            { 
                case TouchPhase.Began:  
                    startPos = touch.position; 
                    break;         
                case TouchPhase.Ended:   
                    // Only vertical distance counts here, and the up and down branches leave
                    // LevelNumber unchanged.
                    float swipeDistVertical = (new Vector3(0, touch.position.y, 0) - new Vector3(0, startPos.y, 0)).magnitude; 
                    if (swipeDistVertical > minSwipeDistY) 
                    { 
                        float swipeValue = Mathf.Sign(touch.position.y - startPos.y); 
                        if (swipeValue > 0)//up swipe 
                        {
						}
                        else if (swipeValue < 0)//down swipe 
                        {
						}
                    } 
                    // The horizontal distance must exceed minSwipeDistX, 50 pixels by default, for
                    // a swipe to count.
                    float swipeDistHorizontal = (new Vector3(touch.position.x, 0, 0) - new Vector3(startPos.x, 0, 0)).magnitude; 
                    if (swipeDistHorizontal > minSwipeDistX) 
                    { 
                        float swipeValue = Mathf.Sign(touch.position.x - startPos.x); 
                        if (swipeValue > 0)//right swipe 
                         {
							if(LevelNumber>0)
							{
								// A rightward swipe steps back two positions, clamped at 0, so
								// from 1 it lands on 0.
								LevelNumber=Mathf.Max(LevelNumber-2, 0);
								Debug.Log("left_bttn");
							}
						}
                        else if (swipeValue < 0 )//left swipe 
                         {
							if(LevelNumber<17)
							{
								// A leftward swipe steps forward two positions, clamped at 17, so
								// from 16 it lands on 17.
								LevelNumber=Mathf.Min(LevelNumber+2, 17);
								Debug.Log("right_bttn");
							}
						}
                    } 
                    break; 
		} 
	}
		// Called every frame, touch or not, so the container keeps easing toward its target.
		changeStat();
	}
	
	void changeStat (){
		// The target width is 500 per step, so LevelNumber 3 gives 1500. Lerp by smooth times
		// frame time covers a fraction of the remaining gap each frame, so the width approaches
		// the target without overshooting while that fraction stays below 1.
		float FinalResult = LevelNumber*500;
		Vector2 newSize = new Vector2(FinalResult,0);
		btnContainer.rectTransform.sizeDelta = Vector2.Lerp(btnContainer.rectTransform.sizeDelta, newSize, smooth * Time.deltaTime);
	}
		//level button in Selection Screen
	public void left_bttn (){
		// Arrow buttons move one step at a time, half the swipe step.
		if(LevelNumber>0)
		{
			LevelNumber--;
			Debug.Log("left_bttn");
		}
	}
	
	public void right_bttn (){
		if(LevelNumber<17)
		{
			LevelNumber++;
			Debug.Log("right_bttn");
		}
	}
	
	/// <summary>
	/// Each LevelN handler loads the scene with the matching name, and Application.LoadLevel finds
	/// a scene only if it is in the build settings.
	/// </summary>
	public void Level1 (){
		Debug.Log("Load Level 1");
		Application.LoadLevel("Level1");
	}
	public void Level2 (){
		Debug.Log("Load Level 2");
		Application.LoadLevel("Level2");
	}
	public void Level3 (){
		Debug.Log("Load Level 3");
		Application.LoadLevel("Level3");
	}
	public void Level4 (){
		Debug.Log("Load Level 4");
		Application.LoadLevel("Level4");
	}
	public void Level5 (){
		Debug.Log("Load Level 5");
		Application.LoadLevel("Level5");
	}
	public void Level6 (){
		Debug.Log("Load Level 6");
		Application.LoadLevel("Level6");
	}
	public void Level7 (){
		Debug.Log("Load Level 7");
		Application.LoadLevel("Level7");
	}
	public void Level8 (){
		Debug.Log("Load Level 8");
		Application.LoadLevel("Level8");
	}
	public void Level9 (){
		Debug.Log("Load Level 9");
		Application.LoadLevel("Level9");
	}
	public void Level10 (){
		Debug.Log("Load Level 10");
		Application.LoadLevel("Level10");
	}
	public void Level11 (){
		Debug.Log("Load Level 11");
		Application.LoadLevel("Level11");
	}
	public void Level12 (){
		Debug.Log("Load Level 12");
		Application.LoadLevel("Level12");
	}
	public void Level13 (){
		Debug.Log("Load Level 13");
		Application.LoadLevel("Level13");
	}
	public void Level14 (){
		Debug.Log("Load Level 14");
		Application.LoadLevel("Level14");
	}
	public void Level15 (){
		Debug.Log("Load Level 15");
		Application.LoadLevel("Level15");
	}
	public void Level16 (){
		Debug.Log("Load Level 16");
		Application.LoadLevel("Level16");
	}
	public void Level17 (){
		Debug.Log("Load Level 17");
		Application.LoadLevel("Level17");
	}
	public void Level18 (){
		Debug.Log("Load Level 18");
		Application.LoadLevel("Level18");
	}
	public void Level19 (){
		Debug.Log("Load Level 19");
		Application.LoadLevel("Level19");
	}
	public void Level20 (){
		Debug.Log("Load Level 20");
		Application.LoadLevel("Level20");
	}
	
	public void LevelSelection_Back(){
		Debug.Log("Load Velect Selection Screen");
		Application.LoadLevel("MainMenu");
	}               
}                      
