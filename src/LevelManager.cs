/*
 * Sets up the gameplay scene from saved preferences: banner ads, the plane texture, the audio
 * pause state, and which of ten level objects and skyboxes to use.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {

	public GameObject[] levels;

	public Material m;

	public Material sunnySkybox;
	public Material stormySkybox;
	public Material cloudySkybox;
	public Material sunsetSkybox;

	public Texture[] textur;

	// Use this for initialization
	void Start () {


		admob.Admob.Instance ().removeBanner("loading");
		admob.Admob.Instance ().removeBanner("Main");
		// The "gamePlay" banner shown here is the one that pause, fail and complete remove before
		// showing their own.
		admob.Admob.Instance ().showBannerRelative(admob.AdSize.Banner,admob.AdPosition.BOTTOM_CENTER, 0,"gamePlay");
		// PlaneColor 0 to 3 selects textur[0..3], and any other value leaves the material's
		// texture unchanged.
		if(PlayerPrefs.GetInt ("PlaneColor") == 0)
		{m.mainTexture = textur [0];}

		if(PlayerPrefs.GetInt ("PlaneColor") == 1)
		{m.mainTexture = textur [1];}

		if(PlayerPrefs.GetInt ("PlaneColor") == 2)
		{m.mainTexture = textur [2];}

		if(PlayerPrefs.GetInt ("PlaneColor") == 3)
		{m.mainTexture = textur [3];}

		if (PlayerPrefs.GetInt ("MusicOff") == 1) {
			AudioListener.pause = true;
		}

		// MusicOn is checked second, so it wins when both keys are 1.
		if (PlayerPrefs.GetInt ("MusicOn") == 1) {
			AudioListener.pause = false;
		}
			// Restores normal speed, since onPause may have left timeScale at 0 before a scene
			// change.
			Time.timeScale = 1;

		// Level N in 1..10 activates levels[N-1]; for example, level 4 activates levels[3] with
		// the stormy skybox, and other values activate no level.
		if(PlayerPrefs.GetInt("level") == 1)
		{
			RenderSettings.skybox = sunnySkybox ;
			levels [0].SetActive (true);
		}
		if(PlayerPrefs.GetInt("level") == 2)
		{
			RenderSettings.skybox = sunsetSkybox;
			levels [1].SetActive (true);
		}
		if(PlayerPrefs.GetInt("level") == 3)
		{
			RenderSettings.skybox = sunnySkybox ;
			levels [2].SetActive (true);
		}
		if(PlayerPrefs.GetInt("level") == 4)
		{
			RenderSettings.skybox = stormySkybox;
			levels [3].SetActive (true);
		}
		if(PlayerPrefs.GetInt("level") == 5)
		{
			RenderSettings.skybox = sunnySkybox ;
			levels [4].SetActive (true);
		}
		if(PlayerPrefs.GetInt("level") == 6)
		{
			RenderSettings.skybox = cloudySkybox;
			levels [5].SetActive (true);
		}
		if(PlayerPrefs.GetInt("level") == 7)
		{RenderSettings.skybox = sunnySkybox ;
			levels [6].SetActive (true);
		}
		if(PlayerPrefs.GetInt("level") == 8)
		{
			RenderSettings.skybox = stormySkybox;
			levels [7].SetActive (true);
		}
		if(PlayerPrefs.GetInt("level") == 9)
		{RenderSettings.skybox = sunnySkybox ;
			levels [8].SetActive (true);
		}
		if(PlayerPrefs.GetInt("level") == 10)
		{
			RenderSettings.skybox = sunsetSkybox;
			levels [9].SetActive (true);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
