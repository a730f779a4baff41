using UnityEngine;

/// <summary>
/// The GUI is laid out for a 1280 x 800 screen; these helpers scale such rects, and the OnGUI
/// matrix, to the real screen.
/// </summary>
public class ScaleController {

	public static float yDivValue;
	public static float yValue;

	public static Rect scaledRect (float x, float y, float width, float height) {
		float scaleX = Screen.width / 1280f;
		float scaleY = Screen.height / 800f;
		return new Rect (x * scaleX, y * scaleY, width * scaleX, height * scaleY);
	}

	/// <summary>
	/// Screen.width / yDivValue and Screen.width / yValue give the scaled width and height.
	/// </summary>
	public static Rect scaledRected (float width, float height, float x, float y) {
		Rect scaled = scaledRect (x, y, width, height);
		yDivValue = Screen.width / scaled.width;
		yValue = Screen.width / scaled.height;
		return scaled;
	}

	public static void setGUIScale () {
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / 1280f, Screen.height / 800f, 1));
	}
}
