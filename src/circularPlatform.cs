/*
 * Moves the rigidbody around a circle of radius 3 in the y-z plane, centred 3 units ahead in z,
 * advancing the angle by speed on each physics step.
 */
using UnityEngine;

public class circularPlatform : MonoBehaviour
{

    private Rigidbody rb;
    public float speed;

    private float centerX;
    private float centerY;
    private float degrees;

    private float myRad = 3;
    private float myPi = 3.1416f;
    private float myX;
    private float myY;

    public int direction;
    private Vector3 newPos;


    // Use this for initialization
    void Start()
    {

        rb = GetComponent<Rigidbody>();

        centerX = transform.position.z + 3;
        centerY = transform.position.y;


    }

    void FixedUpdate()
    {


        degrees += speed * Time.fixedDeltaTime;

        // The angle is (degrees + direction*3.1416)/180 radians; with both at zero, cos is 1, so z
        // is centerX - 3, the starting position.
        myX = centerX - (Mathf.Cos((degrees + (direction * myPi)) / 180) * myRad);
        myY = centerY + (Mathf.Sin((degrees + (direction * myPi)) / 180) * myRad);

        newPos.Set(transform.position.x, myY, myX);
        rb.MovePosition(newPos);
    }
}
