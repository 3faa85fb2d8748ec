using UnityEngine;

/// <summary>
/// A background ship; the cameras park it at their defaultPos when it reaches them and call
/// OnEnabled to restart its flight.
/// </summary>
public class Spaceship : MonoBehaviour 
{
	private float speed;
	private Rigidbody rb;

	void OnEnable () 
	{
		OnEnabled ();
	}

	public void OnEnabled () 
	{
		// A new speed, 20 to 40 units per second along z, each time the flight restarts.
		speed = Random.Range (20.0f, 40.0f);
		rb = GetComponent<Rigidbody>();
		rb.velocity = new Vector3 (0, 0, speed);
	}
}
