/*
 * Holds a pattern's head and tail points, and PatternManager places the next pattern at head.
 */
using UnityEngine;

public class PatternScript : MonoBehaviour
{
    public Transform head;
    public Transform tail;
}
