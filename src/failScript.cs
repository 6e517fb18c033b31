/*
 * Treats entering any trigger not tagged Player, Cubee or Road as a crash, and turns a PlaneCrash
 * flag from planecollision into the same failure. Both paths set CompleteScript.failBool and
 * cameras.EndCam and activate Blast. Once Blast is active, Update shows the wrecked plane and
 * hides plane1's mesh.
 */
using UnityEngine;

public class failScript : MonoBehaviour {

	public GameObject Blast, DestroyedPlane, plane1;
	// Use this for initialization
	void Start () {
        
        
    }

	// Update is called once per frame
	void Update () {
        

        if (Blast.activeInHierarchy)
        {
            DestroyedPlane.SetActive(true);
            plane1.GetComponent<MeshRenderer>().enabled = false;
        }

        if (planecollision.PlaneCrash == true)
        {
            CompleteScript.failBool = true;
            cameras.EndCam = true;
            Blast.SetActive(true);
            planecollision.PlaneCrash = false;
        }
    }


	void OnTriggerEnter(Collider col){
        if (col.tag == "Player" || col.tag == "Cubee" || col.tag == "Road")
        {
            
        }
        else
        {
            CompleteScript.failBool = true;
            cameras.EndCam = true;
            Blast.SetActive(true);
            planecollision.PlaneCrash = true;
        }
	}
}
