using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class CameraSwitch : MonoBehaviour {

	public Camera[] cameras ;
	public int currentCameraIndex ;

	// Use this for initialization
	void Start () {
		currentCameraIndex = 0 ;
	}
	
	// Update is called once per frame
	void Update () {


	}


	/// <summary>
	/// Move to the next camera and wrap to the first one; the cameras array needs at least two
	/// entries.
	/// </summary>
	public void Change ()
	{
		currentCameraIndex ++ ;
		
		if (currentCameraIndex < cameras.Length ) {
			
			cameras[currentCameraIndex].gameObject.SetActive (true);
			cameras[currentCameraIndex - 1].gameObject.SetActive (false);
		} else {
			currentCameraIndex = 0 ;
			cameras[currentCameraIndex].gameObject.SetActive (true);
			// On wrap, the last camera is the one switched off.
			cameras[cameras.Length - 1].gameObject.SetActive (false);
		}
	
	}
}
