using UnityEngine;

public class DestroyBullet : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Removes the bullet object 1.5 seconds after it spawns so spent shots do not pile up in
		// the scene.
		Destroy (gameObject, 1.5f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
