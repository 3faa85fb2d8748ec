/*
 * Moves this body forward 5 units per second and recycles two building blocks ahead of it. Awake
 * places both blocks 240 units apart from a random start, and each Buildings trigger moves the
 * next block 240 further on. Every object entering the trigger is deactivated, and Spaceship
 * objects are then reactivated at (0, 200, 0) and reset.
 */
using UnityEngine;

public class newCamera : MonoBehaviour
{
    public GameObject[] lowerBuildings;
    public Vector3 myPosition;
    private Vector3 defaultPos;


    private float initialPos;
    private int buildingsCount;

    private Rigidbody rb;

    void Awake()
    {
        defaultPos = new Vector3(0, 200, 0);
        rb = GetComponent<Rigidbody>();
        // Picks one of the first two pool entries; values 0 and 1 come from Range with an
        // exclusive upper bound.
        buildingsCount = Random.Range(0, 2);
        // Int Range excludes its upper bound, so choice is 1 to 4; for choice 2 the blocks go to z
        // = -120 and 120, and myPosition ends at 360.
        int choice = Random.Range(1, 5);
        switch (choice)
        {
            case 1:
                initialPos = -60;
                break;
            case 2:
                initialPos = -120;
                break;
            case 3:
                initialPos = -180;
                break;
            case 4:
                initialPos = 0;
                break;
            default:
                initialPos = 0;
                break;
        }
        myPosition.Set(0,0,initialPos);
        lowerBuildings[buildingsCount].transform.position = myPosition;
        lowerBuildings[buildingsCount].SetActive(true);
        buildingsCount++;
        // buildingsCount alternates between 0 and 1, so lowerBuildings needs at least two entries
        // and only the first two are used.
        if (buildingsCount >= 2)
        {
            buildingsCount = 0;
        }
        myPosition.z += 240;
        lowerBuildings[buildingsCount].transform.position = myPosition;
        lowerBuildings[buildingsCount].SetActive(true);
        buildingsCount++;
        if (buildingsCount >= 2)
        {
            buildingsCount = 0;
        }
        myPosition.z += 240;
    }

	void OnLevelWasLoaded()
	{
		// Restores normal time and full volume after any scene load.
		Time.timeScale = 1;
		AudioListener.volume = 1;
	}

    void FixedUpdate ()
    {
        rb.MovePosition(transform.position + Vector3.forward * 5 * Time.fixedDeltaTime);
    }



    void OnTriggerEnter(Collider other)
    {
        // Runs before the tag checks, so a Spaceship is turned off and straight back on, which
        // also reruns its OnEnable.
        other.gameObject.SetActive(false);

        if (other.gameObject.tag == "Buildings")
        {      
            SpawnNewBuildings(); 
        }

        if (other.gameObject.tag == "Spaceship")
        {
            other.gameObject.transform.position = defaultPos;
            other.gameObject.SetActive(true);
            other.gameObject.GetComponent<Spaceship>().OnEnabled();
        }
    }
    public void SpawnNewBuildings()
    {
        lowerBuildings[buildingsCount].transform.position = myPosition;
        lowerBuildings[buildingsCount].SetActive(true);
        buildingsCount++;
        if (buildingsCount >= 2)
        {
            buildingsCount = 0;
        }
        myPosition.z += 240;
    }
}
