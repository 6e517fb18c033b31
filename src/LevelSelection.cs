/*
 * Drives the level-selection screen from saved PlayerPrefs. Start applies the saved sound state,
 * hides the unlock-all button once levels are unlocked, and shows a top AdMob banner named
 * "levelselection". Update then shows or hides each level's lock every frame from the "lvlN"
 * flags. Choosing a level swaps that banner for a "loading" one, may show one interstitial, and
 * starts Load, which stores the level number after four seconds and loads the gameplay scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class LevelSelection : MonoBehaviour
{
	/// <summary>
	/// lockN covers level N and is hidden once "lvl(N-1)" is 1, so level 1 has no lock.
	/// </summary>
	public GameObject lock2, lock3, lock4, lock5, lock6, lock7, lock8, lock9, lock10;
	public GameObject Loading , unlockLevels,loadingPanel;
	/// <summary>
	/// Allows at most one interstitial per visit to this scene; it is set in Start and cleared once
	/// an interstitial has been shown.
	/// </summary>
	private bool adbool;
	// Use this for initialization
	void Start ()
	{

		if (PlayerPrefs.GetInt ("MusicOff") == 1) {

			AudioListener.pause = true;
		}

		// This check runs after the MusicOff check, so if both prefs are 1 the audio ends up
		// unpaused.
		if (PlayerPrefs.GetInt ("MusicOn") == 1) {

			AudioListener.pause = false;
		}
		if (PlayerPrefs.GetInt ("UNLOCKLEVELS") == 1) {
			
			unlockLevels.SetActive (false);
		}

        // Restores normal time, since Time.timeScale keeps its value across scene loads.
        Time.timeScale = 1;

        admob.Admob.Instance().initAdmob("YOUR_ADMOB_BANNER_ID", "YOUR_ADMOB_INTERSTITIAL_ID");
        // The last argument names the banner; levelss and back later remove it by that same name.
        admob.Admob.Instance().showBannerRelative(admob.AdSize.IABBanner, admob.AdPosition.TOP_CENTER, 0,"levelselection");

        adbool = true;
	}

	void Update ()
	{

		// Example: lvl3 == 1 hides lock4 and opens level 4. Any other value, including a missing
		// key (read as 0), shows the lock.
		if (PlayerPrefs.GetInt ("lvl1") == 1) {

			lock2.SetActive (false);
		} else {

			lock2.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("lvl2") == 1) {

			lock3.SetActive (false);
		} else {

			lock3.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("lvl3") == 1) {

			lock4.SetActive (false);
		} else {

			lock4.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("lvl4") == 1) {

			lock5.SetActive (false);
		} else {

			lock5.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("lvl5") == 1) {

			lock6.SetActive (false);
		} else {

			lock6.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("lvl6") == 1) {

			lock7.SetActive (false);
		} else {

			lock7.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("lvl7") == 1) {

			lock8.SetActive (false);
		} else {

			lock8.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("lvl8") == 1) {

			lock9.SetActive (false);
		} else {

			lock9.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("lvl9") == 1) {

			lock10.SetActive (false);
		} else {

			lock10.SetActive (true);
		}
	}


	/// <summary>
	/// Waits 4 seconds while the loading panel and banner stay on screen, then stores the chosen
	/// level and loads scene index 3. For any lvl outside 1 to 10 it stores nothing and loads
	/// nothing.
	/// </summary>
	public IEnumerator Load(int lvl) {
		yield return new WaitForSeconds(4f);
		if (lvl == 1) {
			PlayerPrefs.SetInt ("level", 1);
			Application.LoadLevel (3);
		}

		if (lvl == 2) {
			PlayerPrefs.SetInt ("level", 2);
			Application.LoadLevel (3);
		}

		if (lvl == 3) {
			PlayerPrefs.SetInt ("level", 3);
			Application.LoadLevel (3);
		}

		if (lvl == 4) {
			PlayerPrefs.SetInt ("level", 4);
			Application.LoadLevel (3);
		}

		if (lvl == 5) {
			PlayerPrefs.SetInt ("level", 5);
			Application.LoadLevel (3);
		}

		if (lvl == 6) {
			PlayerPrefs.SetInt ("level", 6);
			Application.LoadLevel (3);
		}

		if (lvl == 7) {
			PlayerPrefs.SetInt ("level", 7);
			Application.LoadLevel (3);
		}
		if (lvl == 8) {
			PlayerPrefs.SetInt ("level", 8);
			Application.LoadLevel (3);
		}

		if (lvl == 9) {
			PlayerPrefs.SetInt ("level", 9);
			Application.LoadLevel (3);
		}

		if (lvl == 10) {
			PlayerPrefs.SetInt ("level", 10);
			Application.LoadLevel (3);
		}
		yield return null;

	}

	public void levelss (int lvl)
	{
        admob.Admob.Instance().removeBanner("levelselection");
        admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle, admob.AdPosition.BOTTOM_LEFT, 0, "loading");
        StartCoroutine (Load (lvl));
		
        // The interstitial shows only if none has been shown this visit, the "ads" pref is not 1,
        // and the plugin reports one ready. Either way the level still loads.
        if (adbool && PlayerPrefs.GetInt("ads") != 1 && admob.Admob.Instance().isInterstitialReady())
        {
           
            admob.Admob.Instance().showInterstitial();
            adbool = false;
        }
        loadingPanel.SetActive(true);
	}



	public void back(){
        admob.Admob.Instance().removeBanner("levelselection");
        Application.LoadLevel ("PlaneSelection");
	}
}
