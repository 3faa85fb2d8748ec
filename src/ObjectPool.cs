/*
 * Holds the pooled cars and bullets and two building blocks. Awake lays the two blocks 240 units
 * apart from a random start. Each SpawnNewBuildings call moves the block at buildingsCount to
 * myPosition, flips buildingsCount between 0 and 1 and advances myPosition by 240.
 */
using UnityEngine;

public class ObjectPool : MonoBehaviour {

	public GameObject[] cars;
	public GameObject[] bullets;

	public GameObject[] lowerBuildings;

	float initialPos;

	public Vector3 myPosition;

	public int carCount;
	public int bulletCount;
	public int buildingsCount;

	void Awake(){
		bulletCount = 0;
		carCount = 0;

		// Range(0, 2) returns 0 or 1, the two blocks that are cycled.
		buildingsCount = Random.Range (0, 2);
		// Int Range gives 1 to 4, which picks a start of -60, -120, -180 or 0.
		int myRand = Random.Range (1, 5);

		switch (myRand) {
		case 1:
			initialPos = -60.0f;
			break;
		case 2:
			initialPos = -120.0f;
			break;
		case 3:
			initialPos = -180.0f;
			break;
		case 4:
			initialPos = 0.0f;
			break;
		default:
			initialPos = 0.0f;
			break;
		}
		myPosition.Set (0, 0, initialPos);
		
		lowerBuildings [buildingsCount].transform.position = myPosition;
		lowerBuildings[buildingsCount].SetActive(true);
		buildingsCount++;
		
		if (buildingsCount >= 2) {
			buildingsCount = 0;
		}
		
		// E.g. a start of -120 places blocks at -120 and 120 and leaves myPosition at 360 for the
		// next call.
		myPosition.z += 240.0f;
		
		lowerBuildings [buildingsCount].transform.position = myPosition;
		lowerBuildings[buildingsCount].SetActive(true);
		buildingsCount++;
		
		if (buildingsCount >= 2) {
			buildingsCount = 0;
		}
		
		myPosition.z += 240.0f;

	}

	// Update is called once per frame
	void Update () {
	
	}

	public void SpawnNewBuildings(){

		lowerBuildings [buildingsCount].transform.position = myPosition;
		lowerBuildings[buildingsCount].SetActive(true);
		buildingsCount++;

		if (buildingsCount >= 2) {
			buildingsCount = 0;
		}
		
		myPosition.z += 240.0f;
		
	}
}
