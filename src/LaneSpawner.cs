/*
 * Keeps the road ahead of the camera filled with track pieces. Each frame Update sets the
 * difficulty from the camera's depth. Whenever the camera comes within 30 units of the next free
 * slot, it activates one inactive pooled track for that difficulty at currentPos and moves
 * currentPos forward by that track's PrefabSets length. Anything entering this object's trigger is
 * deactivated and so goes back to the pool.
 */
using UnityEngine;

public class LaneSpawner : MonoBehaviour {

	public GameObject[] EasyTracks;
	public GameObject[] MediumTracks;
	public GameObject[] HardTracks;
	public Camera myCamera;
	private int myRandom;
	private bool active;
	
	/// <summary>
	/// Z of the slot where the next track begins; it grows by each placed track's length.
	/// </summary>
	private Vector3 currentPos;
	
	private int difficulty;
	
	void Awake(){
		
		myCamera = Camera.main;
		difficulty = 1;
		active = true;
		currentPos = Vector3.zero;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Difficulty only climbs: past z 100 it becomes 2, past z 300 it becomes 3, and nothing
		// lowers it.
		if(difficulty == 1)
		{
			if(myCamera.transform.position.z > 100)
			{
				difficulty = 2;
			}
		}
		
		if(difficulty == 2)
		{
			if(myCamera.transform.position.z > 300)
			{
				difficulty = 3;
			}
		}
		
		
		// At most one track per frame; e.g. camera at z 50 with currentPos.z 70 spawns, since 80 >
		// 70.
		if ((myCamera.transform.position.z + 30) > currentPos.z) {
			
			switch (difficulty) {
				
			case 1:
				SpawnEasy ();
				break;
			case 2:
				SpawnMedium ();
				break;
			case 3:
				SpawnHard ();
				break;
			default:
				break;
			}
			
		}
		
	}
	
	public void SpawnEasy(){
		
		active = true;
		while (active) {
			
			// Redraws indices 0 to 14 until it finds an inactive track, so each track array needs
			// at least 15 entries.
			myRandom = Random.Range (0, 15);
			
			if (EasyTracks [myRandom].activeSelf) {
				active = true;
				 
			} else {
				active = false;
			}
			
		}
		
		EasyTracks [myRandom].transform.position = currentPos;
		EasyTracks [myRandom].SetActive (true);
		currentPos.z += EasyTracks [myRandom].GetComponent<PrefabSets> ().length;
		
		active = true;
		
	}
	
	public void SpawnMedium(){
		active = true;
		while (active) {
			
			myRandom = Random.Range (0, 15);
			
			if (MediumTracks [myRandom].activeSelf) {
				active = true;
				
			} else {
				active = false;
			}
			
		}
		
		MediumTracks [myRandom].transform.position = currentPos;
		MediumTracks [myRandom].SetActive (true);
		currentPos.z += MediumTracks [myRandom].GetComponent<PrefabSets> ().length;
		
		active = true;
	}
	
	public void SpawnHard(){
		active = true;
		while (active) {
			
			myRandom = Random.Range (0, 15);
			
			if (HardTracks [myRandom].activeSelf) {
				active = true;
				
			} else {
				active = false;
			}
			
		}
		
		HardTracks [myRandom].transform.position = currentPos;
		HardTracks [myRandom].SetActive (true);
		currentPos.z += HardTracks [myRandom].GetComponent<PrefabSets> ().length;
		
		active = true;
	}
	
	void OnTriggerEnter(Collider other){
		other.gameObject.SetActive (false);
	}
	
}
