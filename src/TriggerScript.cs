/*
 * Plays the landing intro. Start triggers the "Fly" animation and, one second later, tells cameras
 * to move to Cam1. When the animated plane exactly matches Plane1's pose, or the intro is skipped,
 * Plane1 replaces the animated plane and CompleteScript.startBool is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// Updates before cameras, which clears skipAnimBool in its own Update.
[DefaultExecutionOrder (-1)]
public class TriggerScript : MonoBehaviour {

	public GameObject LandingPlane, Plane1,pause1,pause2;
	public Animator PlaneAnim;
  
	// Use this for initialization
	void Start () {

		

		// Fly is cleared first; wait1 sets it back to true before its first yield, still within
		// this Start call.
		PlaneAnim.SetBool ("Fly", false);
		StartCoroutine (wait1 ());
		
	}
	
	// Update is called once per frame
	void Update () {
	
		if (LandingPlane.transform.position == Plane1.transform.position && LandingPlane.transform.rotation == Plane1.transform.rotation) {
			StartCoroutine (wait2 ());
		}

        if (cameras.skipAnimBool)
        {
            Plane1.SetActive(true);
            LandingPlane.SetActive(false);

            CompleteScript.startBool = true;
        }

	}


	IEnumerator wait1(){
		PlaneAnim.SetBool ("Fly", true);
		yield return new WaitForSeconds(1f);
		cameras.Cam1Position = true;
		yield return null;
	}

	IEnumerator wait2(){
		yield return new WaitForSeconds(1f);
		
		Plane1.SetActive (true);
		pause1.SetActive (false);
		pause2.SetActive (true);
		CompleteScript.startBool = true;
		LandingPlane.SetActive (false);
		yield return null;
	}
}
