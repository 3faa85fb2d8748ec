/*
 * Each time the object is enabled, its Animator runs at 0.75 speed and fires Start.
 */
using UnityEngine;

public class BotPresentation : MonoBehaviour 
{
	private Animator anim;

	void Awake()
	{
		anim = GetComponent<Animator> ();
	}

	void OnEnable () 
	{
		anim.speed = 0.75f;
		anim.SetTrigger ("Start");	
	}

	public void StepSound()
	{
	
	}
    
}
