/*
 * Moves the rigidbody back and forth along z, between a start point (parent z plus myOffset) and a
 * point 6 units further, pausing 0.6 seconds before each leg.
 */
using UnityEngine;

public class MovingPlatform : MonoBehaviour {

    private Rigidbody rb;
    private float myZ;
    public int speed;
    private float timePassed;

    public float myOffset;
    private float maxZ;
    private float minZ;

    private Vector3 newPos;

	void Start () {

        rb = GetComponent<Rigidbody>();

        
        myZ = transform.parent.transform.position.z + myOffset;
        maxZ = myZ + 6.0f;
        minZ = myZ;



    }

    void OnEnable(){
        // Int Range leaves out the top value, so this gives 6 to 11 units per second; re-enabling
        // also resets the direction to forward.
        speed = Random.Range(6, 12);
        
        myZ = transform.parent.position.z + myOffset;
        maxZ = myZ + 6.0f;
        minZ = myZ;

    }

    void FixedUpdate() {
        
        // Movement waits until the pause timer reaches 0.6 s; reaching either end clamps z,
        // reverses speed and restarts the pause. At speed 10 and a 0.02 s step, one leg takes 30
        // steps.
        if(timePassed >= .6)
        {
            myZ += (speed * Time.fixedDeltaTime);
            if (myZ >= maxZ)
            {
                myZ = maxZ;
                speed = speed * -1;
                timePassed = 0.0f;
           }else if (myZ <= minZ)
            {
                myZ = minZ;
                speed = speed * -1;
                timePassed = 0.0f;
             
            }

            newPos.Set(transform.position.x, transform.position.y, myZ);
            rb.MovePosition(newPos);
        }else
        {
            timePassed += Time.fixedDeltaTime;
        }
    }

    
}
