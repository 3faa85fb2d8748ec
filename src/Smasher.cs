/*
 * Retriggers the SmashAgain animation after a random 1 to 2 second wait that is re-rolled on each
 * enable, and plays the source's clip on SmashSound.
 */
using UnityEngine;

public class Smasher : MonoBehaviour
{
	public float speed;
	private float timepassed;
	private Animator anim;
	private AudioSource mySouce;
	void Awake()
	{
		anim = GetComponent<Animator> ();
		mySouce = GetComponent<AudioSource> ();
	}

	void OnEnable()
	{
		speed = Random.Range (1.0f, 2.0f);
		timepassed = 0;
	}

	void Update()
	{
		timepassed += Time.deltaTime;
		if (timepassed > speed)
		{
			anim.SetTrigger ("SmashAgain");
			timepassed = 0;
		}
	}

	public void SmashSound()
	{
		mySouce.Play ();
	}
}
