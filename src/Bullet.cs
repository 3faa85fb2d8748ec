/*
 * Launches a pooled projectile along +x at 15 units per second whenever it is enabled.
 */
using UnityEngine;

public class Bullet : MonoBehaviour 
{
	private Vector3 myVelocity;
	private Vector3 newPos;
	private Rigidbody rb;

	void OnEnable () 
	{
		myVelocity = new Vector3 (15, 0, 0);
		rb = GetComponent<Rigidbody>();
		rb.velocity = myVelocity;
	}
}
