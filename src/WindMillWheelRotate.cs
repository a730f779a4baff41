using UnityEngine;

public class WindMillWheelRotate : MonoBehaviour {
  public float rotationsPerMinute = 0.1f;

  private void Start() { }

  private void Update() {
    // 6 * rotationsPerMinute degrees a second (360 degrees a turn, 60 seconds a minute).
    transform.Rotate(0, 0, -6.0f * rotationsPerMinute * Time.deltaTime);
  }
}
