/*
 * Fills the trolley once harvesting is on. The Container trigger starts updateFilling, which after
 * short waits turns on filling, the blower and the grain mesh, and Update then grows the grain's
 * height until it reaches 2.6. At that point levelDone runs once: it frees Players[1], clears the
 * harvesting flag, calls enemyDown and sets the stage to 2.
 */
using UnityEngine;
using System.Collections;

public class jack : MonoBehaviour {
	public GameObject trollyGrass;
	public GameObject _jack;
	public GameObject blower;
	bool fillTrolly;
	GamePlay player_State;
	bool animationStart;
	bool trollyFilled;
	void Start () {
		fillTrolly=false;
		animationStart=false;
		blower.SetActive(false);
		trollyFilled=false;
		trollyGrass.SetActive(false);
		_jack.GetComponent<Animator>().enabled=false;
	}
	void Update () {
		if(fillTrolly==true)
		{
			if(trollyGrass.transform.localScale.y<2.6f)
			{
				// Growth is 0.01 per frame and is not scaled by time, so rising from 1.0 to 2.6
				// takes 160 frames at any frame rate.
				trollyGrass.transform.localScale=new Vector3(trollyGrass.transform.localScale.x, trollyGrass.transform.localScale.y+0.01f
				                                             , trollyGrass.transform.localScale.z);
				blower.SetActive(true);
				// Players[1] stays kinematic while it fills, so physics forces cannot move it
				// until levelDone releases it.
				player_State.Players[1].GetComponent<Rigidbody>().isKinematic=true;
			}
			else
			{
				blower.SetActive(false);
			}
		}
		else
		{
			blower.SetActive(false);
		}
		
		if(trollyFilled==false)
		{
			// trollyFilled keeps levelDone from running again on later frames.
			if(trollyGrass.transform.localScale.y>=2.6f)
			{
				trollyFilled=true;
				levelDone();
			}
		}
	}
	void OnTriggerEnter (Collider collider) { 
		if(collider.gameObject.tag=="Container")
		{
			animationStart=true;
			// Enter and exit both start updateFilling, and each coroutine acts on animationStart as it
			// is after its waits. The most recent trigger therefore decides the outcome.
			StartCoroutine(updateFilling());
		}
	}
	void OnTriggerExit (Collider collider) 
	{
		if(collider.gameObject.tag=="Container")
		{
			animationStart=false;
			StartCoroutine(updateFilling());
		}
	}
	public void playAnimation()
	{
		_jack.GetComponent<Animator>().enabled=true;
		_jack.GetComponent<Animator>().Play("animation1");
	}
	IEnumerator updateFilling()
	{
		player_State=(GamePlay)FindObjectOfType(typeof(GamePlay));
		// Outside harvesting the trigger has no effect, so entering before startUnloading sets the
		// flag does nothing.
		if(GamePlay.harvesting==true)
		{
			blower.SetActive(false);
			_jack.GetComponent<Animator>().enabled=true;
			yield return new WaitForSeconds(0.5f);
			if(animationStart)
					fillTrolly=true;
			else{
				fillTrolly=false;
				blower.SetActive(false);
			}
			yield return new WaitForSeconds(1f);
			if(animationStart)
		 	{
				blower.SetActive(true);
				trollyGrass.SetActive(true);
			}
			else{
				blower.SetActive(false);
		 	}
		}
	}
	public void levelDone()
	{
		player_State.Players[1].GetComponent<Rigidbody>().isKinematic=false;
		GamePlay.harvesting=false;
		player_State.enemyDown();
		GamePlay.levelDone=2;
	}
}
