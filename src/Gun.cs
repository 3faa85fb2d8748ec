/*
 * Fires on a random 1 to 2 second timer that is re-rolled on each enable. Each shot triggers the
 * FireAgain animation, plays the source's clip and activates the next bullet from the shared
 * ObjectPool at this object's position.
 */
using UnityEngine;

public class Gun : MonoBehaviour 
{
	public GameObject objectPool;
	private ObjectPool objectPoolScript;
	private Animator anim;
	private float timePassed;
	private float shootingInterval;
	private AudioSource mySource;

	void Awake () 
	{
		mySource = GetComponent<AudioSource> ();
		anim = GetComponent<Animator> ();
		objectPoolScript = objectPool.GetComponent<ObjectPool> ();
	}

	void OnEnable () 
	{
		shootingInterval = Random.Range (1.0f, 2.0f);
		timePassed = 0;
	}

	void Update()
	{
		timePassed += Time.deltaTime;
		if (timePassed >= shootingInterval) 
		{
			timePassed = 0;
			anim.SetTrigger ("FireAgain");
			SpawnBullet ();
		}
	}

	public void SpawnBullet()
	{
		mySource.Play ();
		objectPoolScript.bullets[objectPoolScript.bulletCount].SetActive (true);
		objectPoolScript.bullets [objectPoolScript.bulletCount].transform.position = this.transform.position;
		objectPoolScript.bulletCount++;
		// bulletCount cycles from 0 to 19, so the pool's bullets array needs at least 20 entries.
		if (objectPoolScript.bulletCount ==20)
		{
			objectPoolScript.bulletCount = 0;
		}
	}
}
