using UnityEngine;

public class WindMillWheelRotate : MonoBehaviour {
  public float rotationsPerMinute = 0.1f;

  private void Start() { }

  private void Update() {
    // Turns a fixed 6 * rotationsPerMinute degrees per frame, so the speed depends on frame rate.
    transform.Rotate(0, 0, -6.0f * rotationsPerMinute);
  }
}
