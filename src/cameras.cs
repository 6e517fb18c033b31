/*
 * Directs the gameplay cameras through static flags shared with other scripts. Cam1Position, set
 * elsewhere, starts a two-second blend of the main camera onto Cam1. Coming within 5 units of cube
 * cuts to Cam2, and skipAnimBool jumps straight to Cam2's pose. EndCam, set on a crash, freezes
 * the plane body and swings Cam2 around it. Start resets the statics because they keep their
 * values across scene loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class cameras : MonoBehaviour {

	public GameObject main_Camera, Cam1,Cam2, PlaneCube,pauseButton,cube;
	public static bool Cam1Position , Cam2Position ;
	bool cutToCam2Bool;
	public static bool skipAnimBool;
	public static bool EndCam;
	public float distance1;
	// Use this for initialization
	void Start () {
		EndCam = false;
		skipAnimBool = false;
		Cam1Position = false;
		Cam2Position = false;
		Cam2.SetActive (false);
		cutToCam2Bool = false;

		main_Camera.SetActive (true);
	
	}
	
	// Update is called once per frame
	void Update () {

        // Example: at 4.9 units the Cam2 path starts; at exactly 5 it does not.
        distance1 = Vector3.Distance (main_Camera.transform.position, cube.transform.position);

        if (distance1 < 5)
        {

            Cam1Position = false;
            Cam2Position = true;
            cutToCam2Bool = true;
            cube.SetActive(false);
        }

		// When CompleteScript.failBool1 is set, the plane body becomes kinematic so physics no
		// longer moves it.
		if (CompleteScript.failBool1) {
			PlaneCube.GetComponent<Rigidbody> ().isKinematic = true;
		}

		if (EndCam == true) {
			
			
			PlaneCube.GetComponent<Rigidbody> ().isKinematic = true;
			Cam2.SetActive (true);
			main_Camera.SetActive (false);
			Cam2.transform.LookAt (PlaneCube.transform);
			// Cam2 keeps facing the plane while sliding sideways at 25 units per second, so it
			// arcs around the plane.
			Cam2.transform.Translate (new Vector3 (1f, 0, 0) * 25 * Time.deltaTime);
		}

		// Cam1Position is cleared as the move starts, so one switchCamera coroutine runs per move.
		if (Cam1Position == true) {
			Cam1Position = false;
			StartCoroutine(switchCamera());

		}

		if (Cam2Position == true) {
		}

		// Copies Cam2's pose onto the main camera before switching, so the skip ends where the
		// Cam2 shot would. Time scale is also restored to 1 here.
		if (skipAnimBool == true) {

			main_Camera.transform.position = Cam2.transform.position;
			main_Camera.transform.rotation = Cam2.transform.rotation;

			Cam1Position = false;
			Cam2Position = true;
			Cam2.SetActive (true);
			main_Camera.SetActive (false);
			skipAnimBool = false;
			CompleteScript.startBool = true;
			Time.timeScale = 1;
		}


		if (cutToCam2Bool == true) {
			StartCoroutine (cutToCam2 ());
		}
	}


	IEnumerator switchCamera(){

		// Example: with animSpeed 0.5, progress reaches 1 after about two seconds, following the
		// one-second wait.
		yield return new WaitForSeconds(1);

		float animSpeed = 0.5f;
		Vector3 pos = main_Camera.transform.position;
		Quaternion rot = main_Camera.transform.rotation;

		for (float progress = 0f; progress < 1f; progress+= Time.deltaTime*animSpeed){
			main_Camera.transform.position = Vector3.Lerp(pos, Cam1.transform.position, progress);
			main_Camera.transform.rotation = Quaternion.Lerp(rot, Cam1.transform.rotation, progress);
			yield return new WaitForEndOfFrame();
		}

		// The loop exits before progress reaches 1, so the exact target pose is set afterwards.
		main_Camera.transform.position = Cam1.transform.position;
		main_Camera.transform.rotation = Cam1.transform.rotation;

	}

	IEnumerator switchToCam2(){
		float animSpeed = 2f;
		Vector3 pos = main_Camera.transform.position;
		Quaternion rot = main_Camera.transform.rotation;

		for (float progress = 0f; progress < 1f; progress+= Time.deltaTime*animSpeed){
			main_Camera.transform.position = Vector3.Lerp(pos, Cam2.transform.position, progress);
			main_Camera.transform.rotation = Quaternion.Lerp(rot, Cam2.transform.rotation, progress);
			yield return new WaitForEndOfFrame();
		}

		main_Camera.transform.position = Cam2.transform.position;
		main_Camera.transform.rotation = Cam2.transform.rotation;

	}


	public void skipAnimation(){
		pauseButton.SetActive (false);
		skipAnimBool = true;
	}

	IEnumerator cutToCam2(){

		yield return new WaitForSeconds (1);
		Cam2.SetActive (true);
		main_Camera.SetActive (false);
		Cam2Position = false;
		Cam1Position = false;
		cutToCam2Bool = true;
		yield return null;
	}
}
