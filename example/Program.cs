// The start: a console host that does the engine's host part. It loads a level and passes a player's
// input, one command a line, until the input ends or the game quits.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;

public static class Program {
	public static void Main(string[] args) {
		string level = args.Length > 0 ? args[0] : "MainMenu";
		Levels.Register();
		if (!Engine.levels.Contains(level)) {
			Console.WriteLine("no level " + level + "; levels: " + string.Join(" ", Engine.levels));
			return;
		}
		Start(level);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Command(line);
		if (Engine.quit) Console.WriteLine("quit");
	}

	// Loads the level and runs its first frame.
	public static void Start(string level) {
		Levels.Register();
		Engine.quit = false;
		Engine.Load(level);
		Engine.Frame();
	}

	public static void Command(string line) {
		string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		int loads = Engine.loads;
		try {
			switch (w[0]) {
				case "click":
					Click(w[1], w.Skip(2).Select(n => (object)int.Parse(n)).ToArray());
					Engine.Frame();
					break;
				case "key":
					if (w[1] != "escape") throw new ArgumentException("only the back key: key escape");
					Input.keysDown.Add(KeyCode.Escape);
					Engine.Frame();
					break;
				case "swipe":
					Swipe(TouchPhase.Began, w[1], w[2]);
					Swipe(TouchPhase.Ended, w[3], w[4]);
					break;
				case "wait":
					Engine.Run(Number(w[1]));
					break;
				case "enter":
				case "exit":
					Collider collider = Find(w[2]).GetComponent<Collider>();
					if (collider == null) throw new ArgumentException(w[2] + " has no collider");
					string message = w[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit";
					foreach (MonoBehaviour b in Find(w[1]).components.OfType<MonoBehaviour>().ToArray()) Engine.Send(b, message, collider);
					break;
				case "move":
					Find(w[1]).transform.position = new Vector3(Number(w[2]), Number(w[3]), Number(w[4]));
					break;
				case "show":
					Show();
					break;
				default:
					throw new ArgumentException("commands: click METHOD [N], key escape, swipe X1 Y1 X2 Y2, wait S, enter OBJ OTHER, exit OBJ OTHER, move OBJ X Y Z, show");
			}
			// A level loaded by the command gets its first frame, so that it has started.
			if (Engine.loads != loads) Engine.Frame();
		} catch (IndexOutOfRangeException) {
			Console.WriteLine("missing arguments: " + line);
		} catch (Exception e) when (e is ArgumentException || e is FormatException) {
			Console.WriteLine(e.Message);
		}
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	static GameObject Find(string name) {
		GameObject go = GameObject.Find(name);
		if (go == null) throw new ArgumentException("no active object " + name);
		return go;
	}

	// A UI button: the public method of the level's behaviour that has it.
	static void Click(string method, object[] args) {
		foreach (GameObject go in Engine.objects.Where(go => go.activeInHierarchy).ToArray())
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>()) {
				MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance);
				if (m != null && m.DeclaringType.Assembly == typeof(GamePlay).Assembly && m.GetParameters().Length == args.Length) {
					Engine.Send(b, method, args);
					return;
				}
			}
		throw new ArgumentException("no button " + method + " here");
	}

	static void Swipe(TouchPhase phase, string x, string y) {
		Input.touches = new[] { new Touch { phase = phase, position = new Vector2(Number(x), Number(y)) } };
		Engine.Frame();
	}

	static void Show() {
		Console.WriteLine("level " + Application.loadedLevelName + ", timeScale " + Time.timeScale);
		Console.WriteLine("prefs: " + string.Join(", ", PlayerPrefs.values.Select(p => p.Key + "=" + p.Value)));
		Console.WriteLine("MasterAudio: PlaylistMasterVolume " + MasterAudio.PlaylistMasterVolume + ", MasterVolumeLevel " + MasterAudio.MasterVolumeLevel);
		foreach (GameObject go in Engine.objects)
			if (go.activeInHierarchy) Console.WriteLine(go.name + ": " + string.Join("; ", go.components.Select(State)));
	}

	static string State(Component c) {
		string on = c is Behaviour && !((Behaviour)c).enabled ? " (off)" : "";
		if (c is Transform) return "position " + c.transform.position + " scale " + c.transform.localScale;
		if (c is Text) return "Text \"" + ((Text)c).text.Replace("\n", "\\n") + "\"" + on;
		if (c is Button) return "Button interactable " + ((Button)c).interactable + on;
		if (c is Image) return "Image " + ((Image)c).color + on;
		if (c is Slider) return "Slider " + ((Slider)c).value + on;
		if (c is RectTransform) return "sizeDelta " + ((RectTransform)c).sizeDelta;
		if (c is Rigidbody) {
			Rigidbody r = (Rigidbody)c;
			return "Rigidbody isKinematic " + r.isKinematic + " mass " + r.mass + " drag " + r.drag;
		}
		if (c is Renderer) return "Renderer" + (((Renderer)c).enabled ? "" : " (off)");
		if (c is Animator) return "Animator \"" + ((Animator)c).state + "\"" + on;
		if (c is ParticleEmitter) return "ParticleEmitter emit " + ((ParticleEmitter)c).emit;
		return c.GetType().Name + on;
	}
}
