/*
 * Handles the pause, resume, restart, main-menu and next buttons by setting static flags that
 * CanvasManager and CompleteScript read, swapping banner ads and loading scenes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.Advertisements;
using Heyzap;
using StartApp;

public class GameManager : MonoBehaviour {

	public GameObject pausePanel;



	public static bool pauseBool;
	public static bool resumeBool;

	public static bool MainClicked;

	bool adsBoolPause;
	bool adBool;
	// Use this for initialization



	void Start () {

		adBool = true;
		// Static flags outlive scene loads, so they are reset here.
		pauseBool = false;

		resumeBool = false;

		MainClicked = false;

		adsBoolPause = true;

		admob.Admob.Instance ().initAdmob("YOUR_ADMOB_BANNER_ID","YOUR_ADMOB_INTERSTITIAL_ID");

		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
		HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID",HeyzapAds.FLAG_NO_OPTIONS);
		HZInterstitialAd.Fetch ();

		StartAppWrapper.init ();
		StartAppWrapper.loadAd ();


	}
	
	// Update is called once per frame
	void Update () {

	
	}



	public void onPause()
	{

		// Audio is paused only when "MusicOn" is 1, matching onResume, which unpauses it under the
		// same check.
		if (PlayerPrefs.GetInt ("MusicOn") == 1) {
			AudioListener.pause = true;
				}

		pausePanel.SetActive (true);
		
		pauseBool = true;

        admob.Admob.Instance ().removeBanner("gamePlay");
		admob.Admob.Instance().showBannerRelative(admob.AdSize.IABBanner,admob.AdPosition.BOTTOM_CENTER,0,"pause");

		// Shows at most one interstitial per scene load and none when "ads" is 1, trying Unity
		// Ads, AppLovin, then Heyzap, with StartApp as the fallback.
		if (adBool && PlayerPrefs.GetInt ("ads") != 1) {

			if(Advertisement.IsReady())
			{
				Advertisement.Show();
				adBool = false;
			}
			else if(AppLovin.IsPreloadedInterstitialVideo())
			{
				AppLovin.ShowInterstitial();
				AppLovin.PreloadInterstitial();
				adBool = false;
			}
			
			else if(HZInterstitialAd.IsAvailable())
			{
				HZInterstitialAd.Show ();
				HZInterstitialAd.Fetch();
				adBool = false;
			}

			else 
			{
				StartAppWrapper.showAd();
				StartAppWrapper.loadAd();
				adBool=false;
			} 
		}


		// Set last so the game freezes after the panel and ads have started; this also stops
		// CompleteScript's countdown, which uses Time.deltaTime.
		Time.timeScale = 0;
	}

	public void onResume ()
	{resumeBool = true;

		pauseBool = false;

		Time.timeScale = 1;

		if (PlayerPrefs.GetInt ("MusicOn") == 1) {
				AudioListener.pause = false;
				}

		 admob.Admob.Instance ().removeBanner("pause");
		cameras.skipAnimBool = false;

		// Restarts CompleteScript's countdown, which only runs while startBool is true.
		CompleteScript.startBool = true;

		pausePanel.SetActive (false);

		adsBoolPause = true;
	
	}

	public void onRestart()
	{

		CompleteScript.failBool = false;
		
		admob.Admob.Instance ().removeBanner("pause");
		admob.Admob.Instance ().removeBanner("fail");
		admob.Admob.Instance ().removeBanner("cmplt");

			
			// Reloads the gameplay scene, and LevelManager then picks the level from the saved
			// "level" value.
			Application.LoadLevel ("Level1");

	
		Time.timeScale = 1;
		
	}

	public void onMainMenu()
	{
		MainClicked = true;

		
		admob.Admob.Instance ().removeBanner("pause");
		admob.Admob.Instance ().removeBanner("fail");
		admob.Admob.Instance ().removeBanner("cmplt");
			Application.LoadLevel ("MainMenu");
	}



	public void onNext()
	{
		
	
			admob.Admob.Instance().removeBanner("cmplt");
			Application.LoadLevel ("LevelSelection");
		}



}
