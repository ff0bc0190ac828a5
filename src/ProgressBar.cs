/*
 * Drives a UI bar: Start finds its parts, and each accepted change to Current or Max redraws the
 * fill as current divided by max.
 */
using UnityEngine;
using UnityEngine.UI;


public class ProgressBar : MonoBehaviour {
	float current;
	float max = 100f;

	private Image background;
	private Image progress;
	private Text text;

	// Use this for initialization
	void Start () {
		background = GetComponent <Image> ();
		foreach (Component comp in GetComponentsInChildren<Component>()) {
			// The first Image set to Filled, searched from this object down, becomes the bar.
			if (comp is Image && ((Image)comp).type == Image.Type.Filled) {
				progress = (Image)comp;
				break;
			}
		}
		text = GetComponentInChildren <Text> ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public float Current {
		get {
			return current;
		}
		set {
			// Out-of-range values are dropped: with max 100, setting 120 keeps the old value.
			if (value >= 0 && value <= max) {
				current = value;
				updateFillAmount ();
			}
		}
	}

	public float Max {
		get {
			return max;
		}
		set {
			// Max cannot fall below current, so the fill never exceeds 1.
			if (value >= current) {
				max = value;
				updateFillAmount ();
			}
		}
	}

	void updateFillAmount() {
		// For example, 25 of 100 gives 0.25.
		progress.fillAmount = current / max;
	}
	public Image Background {
		get {
			return background;
		}
	}
	public Image Progress {
		get {
			return progress;
		}
	}
	public Text Text {
		get {
			return text;
		}
	}


	/// <summary>
	/// Fades all three parts together.
	/// </summary>
	virtual public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) {
		background.CrossFadeAlpha (alpha, duration, ignoreTimeScale);
		progress.CrossFadeAlpha (alpha, duration, ignoreTimeScale);
		text.CrossFadeAlpha (alpha, duration, ignoreTimeScale);
	}
}
