/*
 * Toggles two groups of scene objects from static game flags each frame: the first hides on
 * success, failure or pause, and the second shows at round start and after each resume.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasManager : MonoBehaviour {

	bool once;
	public GameObject[] objects1;
	public GameObject[] objects2;

	// Use this for initialization
	void Start () {
		once = true;
	}
	
	// Update is called once per frame
	void Update () {

		if (CompleteScript.successbool || CompleteScript.failBool1 || GameManager.pauseBool)
		{
			for (int i = 0; i < objects1.Length; i++) {
				objects1[i].SetActive(false);
			}
		}else
		{
			if (GameManager.resumeBool)
			{
			for (int i = 0; i < objects2.Length; i++) {
				objects2[i].SetActive(true);
			}
				// Clearing the flag here means the second group is reshown only once per resume.
				GameManager.resumeBool = false;
			}
			if (CompleteScript.startBool && once) {
				for (int j = 0; j < objects2.Length; j++) {
					objects2[j].SetActive(true);
				}
				once = false;
			}
		}
	}
}
