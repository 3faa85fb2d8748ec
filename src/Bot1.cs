/*
 * Drives the player character. Each physics step it moves forward at the camera's characterSpeed
 * while touching something, or falls at 3 units per second while keeping the speed saved at its
 * last contact. Falling below y = -0.2 or entering a Hit trigger ends the run through
 * myCam.EndGame. Static myCamera events switch the Animator between walk, amble and run states.
 */
using UnityEngine;

public class Bot1 : MonoBehaviour
{
	private bool grounded;
	private Rigidbody rb;
	private myCamera myCam;
	private float oldSpeed;
	private bool gameEnded;
	private Animator anim;
	public Collider myCollider;
	public GameObject shadow;
	private Vector3 velocityReset;
	public AudioClip stepSound,hitSound;
	private AudioSource mySource;
	private float stepInterval;
	// Use this for initialization

	void Awake()
	{
		mySource = GetComponent<AudioSource> ();
		// Parenting the main camera makes it follow this object until the fall-out branch detaches
		// it.
		Camera.main.transform.parent = this.transform;
		myCam = Camera.main.GetComponent<myCamera>();
		gameEnded = false;
		anim = GetComponent<Animator>();
	
	}

	void Start () 
	{
		// A stored sound value of 1 means muted; any other value leaves the volume as it is.
		if (PlayerPrefs.GetInt("sound") == 1)
		{
			AudioListener.volume = 0;
		}
		grounded = true;
		rb = GetComponent<Rigidbody>();
		// These are static events, so OnDestroy must remove the same handlers or they would keep
		// firing on a destroyed object.
		myCamera.speedBotUp += SpeedUp;
		myCamera.speedBotDown += SpeedDown;
		myCamera.speedBotReset += SpeedReset;
		myCamera.gameStarted += StartGame;
	}

	void FixedUpdate()
	{

		if (grounded)
		{
			if (gameEnded)
			{
				rb.velocity = Vector3.zero;
				return;
			}
			// Cleared every step and set again by OnCollisionStay; with no contact before the next
			// step, the airborne branch runs.
			grounded = false;
			rb.MovePosition(transform.position + Vector3.forward * myCam.characterSpeed * Time.fixedDeltaTime);
			rb.velocity = Vector3.zero;
		}
		else
		{
			anim.SetBool("Jumping", true);
			shadow.SetActive(false);
			rb.MovePosition(transform.position + Vector3.down * 3 * Time.fixedDeltaTime + Vector3.forward * oldSpeed * Time.fixedDeltaTime);

		}

		if (transform.position.y < -0.2f && !gameEnded)
		{
			// Keeps only vertical velocity so the body drops straight down after the run ends.
			velocityReset.Set(0, rb.velocity.y, 0);
			rb.velocity = velocityReset;
			gameEnded = true;
			myCam.EndGame();
			myCollider.enabled = false;
			transform.parent = null;
			Camera.main.transform.parent = null;
		}
		stepInterval += Time.fixedDeltaTime;
	}

	void OnCollisionStay(Collision col)
	{
		if (gameEnded)
		{
			grounded = true;
			return;
		}
		if (!grounded)
		{

			anim.SetBool("Jumping", false);
			shadow.SetActive(true);
		}
		grounded = true;
		// Saved so the airborne branch keeps this forward speed even if characterSpeed changes
		// mid-jump.
		oldSpeed = myCam.characterSpeed;

		if (col.collider.tag == "Platform")
		{
			transform.parent = col.collider.transform;
		}
	}

	void OnCollisionExit(Collision col)
	{
		if (col.collider.tag == "Platform")
		{
			transform.parent = null;
		}
	}


	void OnTriggerEnter(Collider col)
	{
		if (col.tag == "Hit")
		{
			if(gameEnded)
			{
				return;
			}
			anim.SetTrigger("Breaking");
			mySource.PlayOneShot (hitSound, 1.0f);
			mySource.volume = 1f;
			// PlayDelayed plays the source's own assigned clip 0.58 s later, on top of the hit
			// one-shot.
			mySource.PlayDelayed (0.58f);
			gameEnded = true;
			myCam.EndGame();
			shadow.SetActive(false);
		}
	}

	public void StartGame()
	{
		anim.SetTrigger ("Start");
	}

	public void SpeedUp()
	{
		anim.SetBool ("Ambling", false);
		anim.SetBool ("WalkOn", false);
		anim.SetBool ("Running", true);
	}

	public void SpeedDown()
	{
		anim.SetBool ("WalkOn", false);
		anim.SetBool ("Running", false);
		anim.SetBool ("Ambling", true);
	}

	public void SpeedReset()
	{
		anim.SetBool ("Running", false);
		anim.SetBool ("Ambling", false);
		anim.SetBool ("WalkOn", true);
	}

	void OnDestroy()
	{
		myCamera.speedBotUp -= SpeedUp;
		myCamera.speedBotDown -= SpeedDown;
		myCamera.speedBotReset -= SpeedReset;
		myCamera.gameStarted -= StartGame;
	}

	public void StepSound()
	{
		// stepInterval grows in FixedUpdate; if fixedDeltaTime is 0.02, seven steps give 0.14 and
		// are rejected, so eight steps pass between step sounds.
		if(stepInterval < 0.15f)
		{
			return;
		}
		mySource.PlayOneShot(stepSound,0.25f);
		stepInterval = 0;
	}

	public void StepSoundSlow()
	{
		if(stepInterval < 0.15f)
		{
			return;
		}
		mySource.PlayOneShot(stepSound,0.15f);
		stepInterval = 0;
	}
}
