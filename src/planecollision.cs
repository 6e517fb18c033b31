using UnityEngine;

// Updates before failScript, which clears PlaneCrash in its own Update.
[DefaultExecutionOrder (-1)]
public class planecollision : MonoBehaviour {
	public static bool PlaneCrash;
	public GameObject m;
	// Use this for initialization
	void Start () {
	
		PlaneCrash = false;
	}
	
	// Update is called once per frame
	void Update () {
	
		if (PlaneCrash == true) {
			
			PlaneMovement.mov = false;
			m.SetActive (true);
			this.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Any physics collision counts as a crash: movement stops, m is shown and this object disables
	/// itself.
	/// </summary>
	void OnCollisionEnter(){
		PlaneMovement.mov = false;
		m.SetActive (true);
		this.gameObject.SetActive(false);
		PlaneCrash = true;
	}
}
