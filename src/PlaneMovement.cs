/*
 * While the static mov flag is set, turns plane to face PlanePoint and moves it there at 15 units
 * per second. A Player-tagged collider entering this trigger sets the flag.
 */
using UnityEngine;

public class PlaneMovement : MonoBehaviour {
	public GameObject PlanePoint , plane;
	public static bool mov;
	// Use this for initialization
	void Start () {
	
		mov = false;
	}
	
	// Update is called once per frame
	void Update () {
	
		if (mov == true) {
			
			plane.transform.LookAt (PlanePoint.transform);
			plane.transform.position = Vector3.MoveTowards (plane.transform.position, PlanePoint.transform.position,Time.deltaTime*15);

		} else {
			
		}



	
	}


	void OnTriggerEnter(Collider col){

		if (col.tag == "Player") {
			
			mov = true;
		
		} 

	}
}
