using UnityEngine;

public class roadManager : MonoBehaviour {

	//control the interval each car starts from
	
	
	public GameObject objectPool;
	private ObjectPool objectPoolScript;
	public int lanes;
	private float[] interval;
	private float[] timePassed;
	private int[] laneSpeed;
	private int[] laneDirection;
	private int randomNumber;
    private Vector3 newPos;
	private float posX;
	
	/// <summary>
	/// The lanes count must be set before Awake, as every per-lane array is sized from it.
	/// </summary>
	void Awake(){
		objectPoolScript = objectPool.GetComponent<ObjectPool>();
		timePassed = new float[lanes]; //will be the amount of time passed for a car to start
		interval = new float[lanes]; //will be how often a car will start
		laneSpeed = new int[lanes]; // will be the random speed of the cars
		laneDirection = new int[lanes]; // will be the direction of the cars
	}
	
	void OnEnable() {
		
		//method to randomly generate these fields
		
		for (int i = 0; i < lanes; i++) {
				// Each lane spawns a car every 1.3 to 2.5 seconds, chosen again whenever the road
				// is re-enabled.
				interval [i] = Random.Range (1.3f, 2.5f);
			laneSpeed [i] = Random.Range (10, 18);

			// Range(1, 3) gives 1 or 2; 2 is mapped to -1 so the value is a sign.
			laneDirection [i] = Random.Range (1, 3);
			if (laneDirection [i] == 2) {
				laneDirection [i] = -1;
			}
		}
	
	
	}
	
	// Update is called once per frame
	void Update () {
		//check to start
		for (int i = 0; i < lanes; i++) {
		
			timePassed[i] += Time.deltaTime;
			if(timePassed[i] >= interval[i])
			{
				timePassed[i] = 0.0f;
				SpawnCar(i);
			}
		
		}
		
	}
	
	/// <summary>
	/// Reuses the next car in the pool's ring and resets it before reactivating it.
	/// </summary>
	void SpawnCar(int i){
		
		//3 is the lane units apart

			if(laneDirection[i] == -1)
			{
				// Cars moving in the negative direction start on the right at x 15 and positive
				// ones at x -20; each lane is 3 units further along z.
				posX = 15.0f; 
			}else if(laneDirection[i] == 1){
				posX = -20.0f;
			}
			
			
				//get the car script in the ObjectPool and set all its details
			newPos.Set(posX, 0, this.transform.position.z + (i*3));
            // Disabling first makes re-enabling run the car's OnEnable with the new settings, even
            // if the car was still active.
            objectPoolScript.cars[objectPoolScript.carCount].SetActive(false);

            objectPoolScript.cars[objectPoolScript.carCount].GetComponent<CarController>().direction = laneDirection[i];
            objectPoolScript.cars[objectPoolScript.carCount].GetComponent<CarController>().speed = laneSpeed[i];
            objectPoolScript.cars[objectPoolScript.carCount].GetComponent<CarController>().newPos = newPos;

            objectPoolScript.cars[objectPoolScript.carCount].transform.position = newPos;
            objectPoolScript.cars[objectPoolScript.carCount].SetActive(true);
            objectPoolScript.carCount++;

            // The ring wraps at 58, so the pool must hold at least 58 cars.
            if(objectPoolScript.carCount == 58){
				objectPoolScript.carCount = 0;
			}
		
	}
}
