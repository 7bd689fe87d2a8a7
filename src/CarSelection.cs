/*
 * Lets the player step through four cars by sliding the camera along the z axis between fixed
 * positions. The static carNumber is changed by the left and right button handlers. It is read
 * every frame to choose the camera target, enable or disable the arrow buttons and store the
 * chosen car name in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarSelection : MonoBehaviour {
	
	Button carButton1;
	Button carButton2;
	public GameObject _Camera;
	float posX;
	float posY;
	Vector3 newPosition;
	public float smooth;
	public static string player_car;
	
	public static int carNumber;
	
	void Awake()
	{
	}
	
	void Start () 
	{
		// Only z differs between cars, so x and y stay at the camera's starting values.
		posX = _Camera.transform.position.x;
		posY = _Camera.transform.position.y;
		
		carButton1 = GameObject.Find("Left_Bttn").GetComponent<Button>();
		carButton2 = GameObject.Find("Right_Bttn").GetComponent<Button>();
		carNumber = PlayerPrefs.GetInt("PlayerCar");
		carNumber = 1;
	}
	
	void Update () 
	{
		changeStat();
	}
	void changeStat()
	{
		Vector3 pos1 = new Vector3(posX, posY, -138.51f);
		Vector3 pos2 = new Vector3(posX, posY, -124.82f);
		Vector3 pos3 = new Vector3(posX, posY, -159.2f);
		Vector3 pos4 = new Vector3(posX, posY, -136.5f);

		// A carNumber outside 1 to 4 matches no branch and leaves newPosition at its last value.
		if(carNumber == 1)
		{
			
			newPosition = pos1;
			
			carButton1.interactable = false;
			carButton2.interactable = true;
			PlayerPrefs.SetString("Carname","car1");
		}
		
		else if(carNumber == 2)
		{
			newPosition = pos2;
			carButton1.interactable = true;
			carButton2.interactable = true;
			PlayerPrefs.SetString("Carname","car2");
			
		}
		
		else if(carNumber == 3)
		{
			newPosition = pos3;
			carButton1.interactable = true;
			carButton2.interactable = true;
			PlayerPrefs.SetString("Carname","car3");
		}

		else if(carNumber == 4)
		{
			newPosition = pos4;
			carButton1.interactable = true;
			carButton2.interactable = false;
			PlayerPrefs.SetString("Carname","car4");
		}
		
		// Moves a fraction smooth * deltaTime of the remaining gap each frame; with smooth 2 and
		// deltaTime 0.02 that is 4%, so the camera eases in.
		_Camera.transform.position = Vector3.Lerp(_Camera.transform.position, newPosition, smooth * Time.deltaTime);
		
	}
	
	public void left_bttn()
	{
		// Keeps carNumber at or above 1, the lowest value changeStat handles.
		if(carNumber > 1)
		{
			carNumber --;
			Debug.Log("left_bttn");
		}

		
	}
	
	public void right_bttn()
	{
		if(carNumber < 4)
		{
			carNumber ++;
			Debug.Log("right_bttn");
		}
		
		
	}
	
	public void Drive_bttn()
	{
		Application.LoadLevel("LevelSelection");
		
	}
	
	public void Back_bttn()
	{
		Application.LoadLevel("MainMenu");
	}
}
