/*
 * Spins this object every frame, fades in a background after one second, and cycles trailing dots
 * on the loading text.
 */
using UnityEngine;

public class loadRotater : MonoBehaviour {
	public GameObject bg;
	public TextMesh loadingTxt;
	// Use this for initialization
	
	void Awake () 
	{
		loadingTxt.text="Loading.";
		iTween.FadeFrom(bg,iTween.Hash("a",0,"time",2,"delay",1));
		
		InvokeRepeating("loadingprogress",1f,0.5f);
	}

	void Update() {
		// Integer division makes 100 / 30 equal 3, so this is 3 degrees per frame.
		transform.Rotate(Vector3.back * (100 / 30));
	}
	
	void loadingprogress()
	{
		loadingTxt.text=loadingTxt.text+".";
		// "Loading." has 8 characters; the reset at 11 means one to three dots show.
		if(loadingTxt.text.Length >10)
		{
			loadingTxt.text="Loading.";
		}
	}
}
