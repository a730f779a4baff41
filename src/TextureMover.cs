/*
 * Scrolls a material's texture in step with how far the object named "body" has moved along x.
 */
using UnityEngine;

public class TextureMover : MonoBehaviour {
  public Transform playerBike;
  public float bikeDistance;

  public Vector2 uvAnimationRate = new Vector2(1.0f, 0.0f);
  public float Speed = 0.015f;
  string textureName = "_MainTex";
  Vector2 uvOffset = Vector2.zero;
  int materialIndex = 0;
  private static TextureMover _instance = null;

  public static TextureMover SharedInstance {
    get {
      if (_instance == null) {
        _instance = FindObjectOfType(typeof(TextureMover)) as TextureMover;
      }
      return _instance;
    }
    set {
      _instance = value;
    }
  }

  // Use this for initialization
  void Start() {
    // Needs a GameObject named exactly "body" in the scene. If Find returns null, the read in
    // Update fails.
    playerBike = GameObject.Find("body").transform;
  }
  
  // Update is called once per frame
  void Update() {
    bikeDistance = playerBike.transform.position.x;
  }

  void LateUpdate() {
    // offset = uvAnimationRate * x * Speed. With x = 100, Speed 0.015 and rate (1, 0), the offset
    // is (1.5, 0). Doing this in LateUpdate uses the x read in this frame's Update.
    uvOffset = (uvAnimationRate * (bikeDistance * Speed));
    if (renderer.enabled) {
      renderer.materials[materialIndex].SetTextureOffset(textureName, uvOffset);
    }
  }
}
