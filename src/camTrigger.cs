/*
 * Reacts to trigger contacts by object name. Entering "circle" raises the static iscirclepoint
 * flag for three seconds, and entering either save point sets that save point's flag on camer.
 */
using UnityEngine;
using System.Collections;

public class camTrigger : MonoBehaviour {

    public static bool iscirclepoint = false;
    private GameObject savePoint;
    private GUITexture savePointText;
   
    // Use this for initialization
    void Start()
    {
        // The flag is static and keeps its value across scene loads, so Start clears it.
        iscirclepoint = false;
    }

    private void OnTriggerEnter(Collider col)
    {

        if (col.gameObject.name == "circle")
        {
            StartCoroutine(wait(3));
        }

        // The save point acts only while its camer flag is false. Setting the flag true here stops
        // later entries from acting until something clears it.
        if (col.gameObject.name == "SavePoint1" && camer.savePoint1==false)
        {
            camer.savePoint1 = true;
            StartCoroutine(savePWait());
        }


        if (col.gameObject.name == "SavePoint2" && camer.savePoint2==false)
        {
            camer.savePoint2 = true;
            StartCoroutine(savePWait());
        }
    }

    IEnumerator savePWait()
    {

        yield return new WaitForSeconds(2);


    }

    /// <summary>
    /// Overlapping entries each start their own coroutine. The first one to finish clears the flag
    /// while a later one is still waiting.
    /// </summary>
    IEnumerator wait(float seconds)
    {
        iscirclepoint = true;
        yield return new WaitForSeconds(seconds);
        iscirclepoint = false;
    }

}
