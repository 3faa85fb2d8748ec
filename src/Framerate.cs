using UnityEngine;
using UnityEngine.UI;

public class Framerate : MonoBehaviour 
{
	private float timepassed;
	private int counter;
	public Text frameText;

	// Use this for initialization
	void Start () 
	{
		timepassed = 0;
		counter = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
		timepassed += Time.deltaTime;
		counter ++;
		// Counts frames over just over one second, so the text is approximately frames per second.
		if (timepassed > 1) 
		{
			frameText.text = counter.ToString();
			timepassed = 0;
			counter = 0;
		}
	}
}
