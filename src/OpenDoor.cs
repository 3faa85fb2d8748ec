/*
 * Plays the Animator's "OpenDoor" trigger when myCamera raises gameStarted, and unsubscribes on
 * destroy.
 */
using UnityEngine;

public class OpenDoor : MonoBehaviour {
	
	Animator anim;
	
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
		myCamera.gameStarted += OpenDoor1;
	}
	
	public void OpenDoor1(){
		anim.SetTrigger ("OpenDoor");
		
	}
	
	void OnDestroy(){
		myCamera.gameStarted -= OpenDoor1;
		
	}
	
	
}
