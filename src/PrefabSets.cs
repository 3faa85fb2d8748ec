using UnityEngine;

public class PrefabSets : MonoBehaviour {

	/// <summary>
	/// Track length in world units along z, used by LaneSpawner to place the next section.
	/// </summary>
	public int length;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
}
