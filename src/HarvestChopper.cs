/*
 * Waits for the shared container to run out of children, then runs the unloading sequence once: it
 * hides the container and, two seconds later, sets the harvesting flag, starts the jack animation,
 * switches vehicle and sets levelDone to 1. Meanwhile each Enemy collider that passes through this
 * trigger hides the arrow, runs the particle emitters while inside and is destroyed on exit.
 */
using UnityEngine;
using System.Collections;
public class HarvestChopper : MonoBehaviour {
	public ParticleEmitter[] partical_Emitter;
	GamePlay player_State;
	jack jackScript;
	bool harvest;
	void Start(){
		harvest=false;
	}
	void Update () {
		if(GamePlay.objContainer.transform.childCount<=0 && harvest==false)
		{
			player_State=(GamePlay)FindObjectOfType(typeof(GamePlay));
			// The flag stops the coroutine from restarting every frame, and player_State must be
			// set here because startUnloading uses it.
			harvest=true;
			StartCoroutine(startUnloading());
		}
	}
	
	//for destroy object
	void OnTriggerEnter (Collider collider) { 
		player_State=(GamePlay)FindObjectOfType(typeof(GamePlay));
		if(collider.gameObject.tag=="Enemy")
		{
			player_State.arrow.transform.renderer.enabled=false;
			for(int i=0;i<partical_Emitter.Length;i++)
				partical_Emitter[i].particleEmitter.emit=true;
		}
	}
	void OnTriggerExit (Collider collider) 
	{
		if(collider.gameObject.tag=="Enemy")
		{
			for(int i=0;i<partical_Emitter.Length;i++)
				partical_Emitter[i].particleEmitter.emit=false;
			Destroy(collider.gameObject);
		}
	}
	IEnumerator startUnloading()
	{
		GamePlay.objContainer.SetActive(false);
		yield return new WaitForSeconds(2f);
		GamePlay.harvesting=true;
		jackScript=(jack)FindObjectOfType(typeof(jack));
		jackScript.playAnimation();
		player_State.ChangeVehicle(2);
		player_State.arrow.transform.renderer.enabled=true;
		StartCoroutine(player_State.playAnimation());
		GamePlay.levelDone=1;
	}
}
