/*
 * Chains segments: each setNextPattern call picks a random entry of Patterns, moves it to the head
 * of the previous one and activates it. PatternController triggers this, reaching it through
 * SharedInstance.
 */
using UnityEngine;

public class PatternManager : MonoBehaviour
{
    private static PatternManager _instance = null;
    public PatternScript[] Patterns;
    //Endless mode
    public bool isEndLessMode;
    public int currentPatternId = 1;
    public int previousPatternId;


    //Variable For Zombie
    public int LapCount;
    public int totalLaps;
    public Transform[] ZombiePoints;
    public Transform[] eTransfrom;

    public static PatternManager SharedInstance
    {
        get
        {
            if (_instance == null)
            {
                _instance = Object.FindObjectOfType(typeof(PatternManager)) as PatternManager;
            }
            return _instance;
        }
    }

    private void Start()
    {
        this.isEndLessMode = true;
        // Overrides the inspector default of 1, so the first pattern is placed at Patterns[0]'s
        // head.
        this.currentPatternId = 0;
        this.previousPatternId = 0;
    }

    public void setNextPattern()
    {
        this.previousPatternId = this.currentPatternId;
        if (LapCount >= 0)
        {
            // Unity's integer Random.Range excludes its maximum, giving 1 to 6; a repeat is bumped
            // by one, so a previous 6 with a roll of 6 gives 7.
            this.currentPatternId = Random.Range(1, 7);
            if (this.currentPatternId == this.previousPatternId)
            {
                this.currentPatternId++;
            }
        }
        this.Patterns[this.currentPatternId].transform.position = this.Patterns[this.previousPatternId].head.position;
        this.Patterns[this.currentPatternId].gameObject.SetActive(true);
    }

    public void setPreviousPatternOff()
    {
        // Index 0 is never switched off here.
        if (this.previousPatternId - 1 >= 0)
        {
            this.Patterns[this.previousPatternId - 1].gameObject.SetActive(false);
        }
    }
}
