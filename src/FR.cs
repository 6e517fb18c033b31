/*
 * Switches between drive and reverse: R activates the reverse button and object and hides the
 * drive pair, and D does the opposite.
 */
using UnityEngine;
using UnityEngine.UI;

public class FR : MonoBehaviour {

	public GameObject btnR;
	public GameObject btnD;

	public GameObject drive;
	public GameObject reverse;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void R ()
	{
		btnR.SetActive (true);
		btnD.SetActive (false);
		reverse.SetActive (true);
		drive.SetActive (false);

	}
	public void D ()
	{
		btnD.SetActive (true);
		btnR.SetActive (false);
		drive.SetActive (true);
		reverse.SetActive (false);
	}

}
