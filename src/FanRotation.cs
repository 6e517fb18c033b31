using UnityEngine;

public class FanRotation : MonoBehaviour {

	public static bool move;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (move) {

						// Turns 5 degrees per frame, so the spin speed depends on the frame rate.
						transform.Rotate (0, 0, 5);

						if (transform.rotation.z == 360) {
								move = false;
						}
				}

	}
}
