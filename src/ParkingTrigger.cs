/*
 * Watches one parking area for the player car and hands each park over to GamePlay.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ParkingTrigger : MonoBehaviour
{
	public static bool Isouter_topCollider;
	public static bool Isouter_ButtomCollider;
	public static bool Isouter_LeftCollider;
	public static bool Isouter_RightCollider;
	public bool IsinnerCollider;

	public static GameObject PlayerCar;

	/// <summary>
	/// Static and shared by every trigger, so only one park is handled until GamePlay.playAnimation
	/// clears it.
	/// </summary>
	public static bool parked;


	private bool vehicleStoped;
	private bool vehicleStoped2;

	private GamePlay player_State;
	
	/// <summary>
	/// Statics survive scene loads, so each trigger resets them.
	/// </summary>
	void Start ()
	{
		IsinnerCollider=false;
		Isouter_topCollider=false;
		Isouter_ButtomCollider=false;
		Isouter_LeftCollider=false;
		Isouter_RightCollider=false;
		parked=false;
	}
	
	void Update ()
	{
	}

	public void OnTriggerEnter (Collider collider){
		if(collider.gameObject.tag == "Player" && !parked){
			IsinnerCollider=true;
			parked=true;
			StartCoroutine(levelComplete());
		}

	}

	public void OnTriggerExit (Collider collider){
		if(collider.gameObject.tag == "Player"){
			IsinnerCollider=false;
		}
	}

	IEnumerator levelComplete() {
		Debug.Log("Parked");
		// GamePlay.enemyDown does the scoring; two seconds later this area's parent is hidden.
		player_State = (GamePlay)FindObjectOfType(typeof(GamePlay));
		player_State.enemyDown();
		yield return new WaitForSeconds(2f);
		transform.parent.gameObject.SetActive(false);
	}
}
