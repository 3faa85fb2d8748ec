/*
 * Holds an inspector-assigned array of checkmark objects and has no behaviour of its own.
 */
using UnityEngine;

public class Challenges : MonoBehaviour 
{
	public GameObject[] checkmarks;

	void Awake ()
    {

    }
}
