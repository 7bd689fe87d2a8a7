using UnityEngine;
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
}
