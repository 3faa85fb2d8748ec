/*
 * Randomizes the Animator's playback speed between 1.1 and 1.55 on every enable, and plays the
 * shot clip once when ShotSound is called.
 */
using UnityEngine;

public class Baseballer : MonoBehaviour 
{
	public float speed;
	private Animator anim;
	private AudioSource mySOurce;
	public AudioClip catchSound;
	public AudioClip shotSound;

	void Awake()
	{
		anim = GetComponent<Animator> ();
		mySOurce = GetComponent<AudioSource> ();
	}

	void OnEnable()
	{
		speed = Random.Range (1.1f, 1.55f);
		anim.speed = speed;
	}

	public void ShotSound()
	{
		mySOurce.PlayOneShot (shotSound, 1.0f);
	}
}
