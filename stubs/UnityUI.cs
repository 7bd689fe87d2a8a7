// Stand-in for Unity's UI widgets (UnityEngine.UI): the state the game's scripts read and set. Not Unity itself.
namespace UnityEngine.UI {
	public class Button : Behaviour {
		public bool interactable = true;
	}

	public class Image : Behaviour {
		public Color color = new Color(1, 1, 1, 1);
		public RectTransform rectTransform { get { return GetComponent<RectTransform>() ?? gameObject.AddComponent<RectTransform>(); } }
	}

	public class Text : Behaviour {
		public string text = "";
		public int fontSize = 14;
		public bool resizeTextForBestFit;
		public int resizeTextMaxSize = 40;
		public HorizontalWrapMode horizontalOverflow;
	}

	// Runs from 0 to 1, so its normalized value is its value.
	public class Slider : Behaviour {
		public float value;
		public float normalizedValue { get { return value; } set { this.value = Mathf.Clamp01(value); } }
	}
}
