using UnityEngine;

/// <summary>
/// Has only empty Unity callbacks, so attaching it has no effect.
/// </summary>
public class accelarate : MonoBehaviour {
    // Use this for initialization
    void Start()
    {
    
    }
    
    // Update is called once per frame
    void Update()
    {
    
    }
    
    void OnMouseDown()
    {
    
    }
    
    void OnMouseUp()
    {
    
    }
}
