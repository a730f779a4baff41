/*
 * Holds a menu reference and a layout helper chain in which Start runs resolutionIndependent, and
 * buttoncalculations calls xfun, xdashfun and zfun in order.
 */
using UnityEngine;

public class forpause : MonoBehaviour {
	public GameObject menu;
	// Use this for initialization
	void Start () {
		resolutionIndependent();
	}
	// Update is called once per frame
	void Update () {
	
	}  
private void resolutionIndependent()
{
}
private void xfun(float buttonwidth,float buttonheight )
{
}
private void xdashfun(float buttonwidth ,float pageres,float minscreen)
{

}
private void ydashfun(float minscreen,float xdashval)

{
	
}
private void zfun()
{
}
/// <summary>
/// Forwards the button size, page resolution and minimum screen value to the three helpers in
/// sequence.
/// </summary>
private void buttoncalculations(float buttonwidth, float buttonheight,float pageres,float minscreen)
{
	xfun(buttonwidth,buttonheight);
	xdashfun(buttonwidth,pageres,minscreen);	
	zfun();
}
}
