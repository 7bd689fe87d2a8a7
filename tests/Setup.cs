using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one static world, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a level the way the example does, with fresh prefs, and plays commands.
public abstract class Session {
	protected Session() {
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
	}
	protected static void Start(string level) { Program.Start(level); }
	protected static void Do(params string[] commands) {
		foreach (string command in commands) Program.Command(command);
	}
	protected static GameObject Find(string name) { return GameObject.Find(name); }
	protected static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
	protected static T Script<T>() where T : Object { return (T)Object.FindObjectOfType(typeof(T)); }

	// A level's start: the countdown, then the start button.
	protected static void Drive(string level) {
		Start(level);
		Do("wait 5", "click startGame");
	}
	protected static GamePlay Play() { return Script<GamePlay>(); }
	protected static string PText() { return Play().UI[7].transform.GetChild(0).GetComponent<Text>().text; }
	// Whether just these of the level's panels are shown.
	protected static bool Shown(params int[] panels) {
		for (int i = 0; i < 10; i++)
			if (Play().UI[i].activeSelf != System.Array.IndexOf(panels, i) >= 0) return false;
		return true;
	}
}
