using UnityEngine;

/// <summary>
/// Empty behaviour with no logic of its own.
/// </summary>
public class myTestSoomla : MonoBehaviour {

    // Use this for initialization
    void Awake ()
    {
    }
	
	// Update is called once per frame
	void Update () 
    {
   
	}
}
