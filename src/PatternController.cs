/*
 * Advances PatternManager to its next pattern when an object tagged Player enters this trigger.
 */
using UnityEngine;

public class PatternController : MonoBehaviour
{
    private void Start()
    {
    }

    private void OnTriggerEnter(Collider other)
    {
        switch (other.tag)
        {
            case "Player":
                PatternManager.SharedInstance.setNextPattern();
                break;
        }
    }
}
