/*
 * Plays the click clip once at full volume when ClickOn is called; BotStep has an empty body.
 */
using UnityEngine;

public class MenuAudio : MonoBehaviour 
{
	public AudioClip clickOn;
	private AudioSource mySource;

	void Awake () 
	{
		mySource = GetComponent<AudioSource> ();
	}

	public void ClickOn()
	{
		mySource.PlayOneShot (clickOn, 1.0f);
	}

	public void BotStep()
	{
		
	}
}
