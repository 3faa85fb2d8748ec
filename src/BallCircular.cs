using UnityEngine;

public class BallCircular : MonoBehaviour
{
    
    private float speed;

    public GameObject[] balls;


	// Use this for initialization
	void Start () {
	
	}

    /// <summary>
    /// A new rotation speed, 100 to 190 degrees per second, each time the pooled obstacle is
    /// enabled.
    /// </summary>
    void OnEnable(){

        speed = Random.Range(100.0f, 190.0f);
    }
	
	// Update is called once per frame
	void FixedUpdate () {

        for (int i = 0; i < balls.Length; i++) {

            balls[i].transform.Rotate(0, speed * Time.fixedDeltaTime, 0);
        }
	
	}
}
