using UnityEngine;

public class PlaneRotation : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// Turns one degree per frame, so spin speed follows frame rate: 60 fps gives 60 degrees
		// per second.
		transform.Rotate (0,1,0);
	}
}
