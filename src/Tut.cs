/*
 * Shows one tutorial arrow for each stage of GamePlay.levelDone (0, 1 and 2), hides the previous
 * arrow and updates the instruction text. At stages 1 and 2 it also passes the array {8} to
 * SetActiveItem.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tut : MonoBehaviour {
	public   GameObject[] tutArrow;
	GamePlay player_State;
	int[] tempObj;
	public Text Instruction;
	void Start () {
		for(int i=0;i<tutArrow.Length;i++)
		{
			tutArrow[i].transform.renderer.enabled=false;
		}
		player_State=(GamePlay)FindObjectOfType(typeof(GamePlay));
	}
	void Update () {
		// The check that the arrow is still hidden makes each stage run once instead of every
		// frame.
		if(GamePlay.levelDone==0 && tutArrow[0].transform.renderer.enabled==false)
		{
			tutArrow[0].transform.renderer.enabled=true;
			Instruction.text="Follow the arrow and reach to the harvesting field and harvest the all grain.";
		}
		
		if(GamePlay.levelDone==1 && tutArrow[1].transform.renderer.enabled==false)
		{
			tutArrow[1].transform.renderer.enabled=true;
			tutArrow[0].transform.renderer.enabled=false;
			tempObj=new int []{8};
			player_State.SetActiveItem(tempObj);
			Instruction.text="Drive the tractore for unloading grains from harvesting machine.";
		}
		
		if(GamePlay.levelDone==2 && tutArrow[2].transform.renderer.enabled==false)
		{
			tutArrow[2].transform.renderer.enabled=true;
			tutArrow[1].transform.renderer.enabled=false;
			tempObj=new int []{8};
			player_State.SetActiveItem(tempObj);
			Instruction.text="Drive tractore to reach house and park \n tractor acording to the parking symbol.";
		}
	}
}
