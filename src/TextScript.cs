using UnityEngine;

/// <summary>
/// Sets the attached TextMesh to "3" when the object starts.
/// </summary>
public class TextScript : MonoBehaviour
{
	private TextMesh thisTextMesh;
	// Use this for initialization
	void Start () 
	{
		thisTextMesh = this.GetComponent<TextMesh> ();
		thisTextMesh.text = "3";
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
