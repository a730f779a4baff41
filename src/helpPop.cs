/*
 * On start, finds the helpClose texture and rescales its inset through the camer singleton.
 */
using UnityEngine;

public class helpPop : MonoBehaviour {

    private GUITexture helpClose;
	// Use this for initialization
	void Start () {
		
		
		helpClose = GameObject.Find("helpClose").guiTexture;
		camer.SharedInstance.SetToScaleController (helpClose);

	}
}
