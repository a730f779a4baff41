// Stand-in for the swipe-control plug-in (not the plug-in itself): a drag that starts inside the
// mouse rect moves the value by drag distance / partWidth, dragging left to the next item; on
// release it snaps to the nearest whole value in 0..maxValue, and smoothValue follows it.
using UnityEngine;

public class SwipeControl : MonoBehaviour {

	private static SwipeControl _instance = null;
	public static SwipeControl SharedInstance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(SwipeControl)) as SwipeControl;
			}
			return _instance;
		}
	}

	public bool skipAutoSetup;
	/// <summary>Kept for the callers; tapping an edge never switches items here.</summary>
	public bool clickEdgeToSwitch;
	public int NumberOfLevel;
	public int maxValue;
	public float partWidth;
	public float currentValue;
	public float smoothValue;
	private Rect mouseRect;
	private bool dragging;
	private float dragStartX, dragStartValue;

	/// <summary>In screen pixels, origin bottom-left, as Input.mousePosition.</summary>
	public void SetMouseRect (Rect rect) {
		mouseRect = rect;
	}

	public void Setup () {
		currentValue = 0;
		smoothValue = 0;
	}

	void Start () {
		if (!skipAutoSetup) {
			Setup ();
		}
	}

	void Update () {
		if (Input.GetMouseButtonDown (0) && mouseRect.Contains (Input.mousePosition)) {
			dragging = true;
			dragStartX = Input.mousePosition.x;
			dragStartValue = currentValue;
		}
		if (dragging) {
			currentValue = dragStartValue - (Input.mousePosition.x - dragStartX) / partWidth;
			if (!Input.GetMouseButton (0)) {
				dragging = false;
				currentValue = Mathf.Clamp (Mathf.Round (currentValue), 0, maxValue);
			}
		}
		smoothValue = Mathf.MoveTowards (Mathf.Lerp (smoothValue, currentValue, Time.deltaTime * 10), currentValue, 0.001f);
	}
}
