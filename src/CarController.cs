using UnityEngine;

/// <summary>
/// A pooled car; roadManager sets direction, speed and newPos before switching it on.
/// </summary>
public class CarController : MonoBehaviour 
{
	public int direction;
	public float speed;
	public Vector3 newPos;
	private Rigidbody rb;

	void OnEnable () 
	{
		// Stands at newPos and drives along x, 1 to the right and -1 to the left.
		transform.position = newPos;
		rb = GetComponent<Rigidbody>();
		rb.velocity = new Vector3 (speed * direction, 0, 0);
	}
}
