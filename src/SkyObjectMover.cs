/*
 * Moves the object along x at speed units per second until x reaches endPostion, then snaps it
 * back to startPostion, looping forever.
 */
using UnityEngine;

public class SkyObjectMover : MonoBehaviour {
	public float speed,endPostion,startPostion;

	// Update is called once per frame
	void Update () {
		if(transform.position.x < endPostion)
			transform.Translate (speed * Time.deltaTime, 0,0);
		else
			transform.position = new Vector3(startPostion, transform.position.y, transform.position.z);

	}
}
