/*
 * Tracks objects tagged D_obj that enter or leave this trigger, detaching those that leave and
 * parenting those that enter to a shared container, and sets GamePlay.totalContainer to that
 * container's child count.
 */
using UnityEngine;

public class CountObject : MonoBehaviour
{

	public static GameObject objContainer;
	
	void Start () 
	{
		GamePlay.totalContainer = 0;
	}
	
	void Update () 
	{
		
	}
	
	void OnTriggerExit(Collider collider)
	{
		if(collider.gameObject.tag == "D_obj") 
		{
			if(collider.gameObject.transform.parent != null){
				collider.gameObject.transform.parent = null;
				GamePlay.totalContainer = objContainer.transform.childCount; 
			}
		}                                                                    
	}
	
	void OnTriggerEnter(Collider collider)
	{
		if(collider.gameObject.tag == "D_obj") 
		{
			// The container is the parent of the first D_obj to enter and, being static, is shared
			// by every instance.
			if(objContainer==null){
				objContainer = collider.gameObject.transform.parent.gameObject;
				GamePlay.totalContainer = objContainer.transform.childCount;
			}
			
			Debug.Log(objContainer.name);
			
			// Reattaches cargo that comes back in and counts it again.
			collider.gameObject.transform.parent = objContainer.transform;
			GamePlay.totalContainer = objContainer.transform.childCount;
		}
	}
	
}
