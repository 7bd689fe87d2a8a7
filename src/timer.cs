using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level timer on the timer text. GamePlay sets the time limit; while the game runs it counts down,
/// shows the whole seconds left and ends the level at zero.
/// </summary>
public class timer : MonoBehaviour {
	public static int currentLevel;
	public static float timeLeft;

	void Update () {
		if(GamePlay.GameStart)
		{
			timeLeft -= Time.deltaTime;
			if(timeLeft <= 0)
			{
				timeLeft = 0;
				// Timeup clears GameStart, so it is called once.
				((GamePlay)FindObjectOfType(typeof(GamePlay))).Timeup();
			}
			GetComponent<Text>().text = (int)timeLeft + "";
		}
	}
}
