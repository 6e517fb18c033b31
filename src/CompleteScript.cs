/*
 * Runs a parking round. While the player stays inside this trigger, a fill image grows. When it is
 * full, the round is won, coins and level progress are saved, and a complete panel with an ad
 * follows. A countdown that drops below one second fails the round instead. Other scripts read and
 * set the static flags here, so Start resets them on every scene load.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Heyzap;
using UnityEngine.Advertisements;
using StartApp;

public class CompleteScript : MonoBehaviour {


	public Image Park;
	public Material m;
	public Texture BlueTextture;
	public Texture GreenTexture;
	public GameObject endPoint;
	
	public GameObject CompletPanel;
	public GameObject FailPanel;

	public static bool completeBool;
	public static bool failBool;

	public int Coins;
	public int TotalCoins;
	public Text totalCoinsText;

	public float timer;
	public static bool startBool;
	public static bool successbool;

	public static bool failBool1;

	public Text timerTxt;
	bool adbool;
	bool failOnce;
	// Use this for initialization
	void Start () {



		m.mainTexture = BlueTextture;

		TotalCoins = PlayerPrefs.GetInt ("score");

		// Static flags keep their values across scene loads, so they are cleared here before the
		// round begins.
		successbool = false;

		completeBool = false;
		startBool = false;
		failBool = false;

		adbool = true;

		admob.Admob.Instance ().initAdmob("YOUR_ADMOB_BANNER_ID","YOUR_ADMOB_INTERSTITIAL_ID");


		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
		HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID",HeyzapAds.FLAG_NO_OPTIONS);
		HZInterstitialAd.Fetch ();

		StartAppWrapper.init ();
		StartAppWrapper.loadAd ();

		failOnce = false;
		failBool1 = false;
	}

	// Update is called once per frame
	void Update () {



		// Image.fillAmount is clamped to 0..1, so the 0.01 steps from OnTriggerStay land on
		// exactly 1 rather than drifting past it.
		if (Park.fillAmount == 1) {

		


			m.mainTexture = GreenTexture;

			completeBool = true;

			Park.enabled = false;

			Park.fillAmount = 0;

		}

		// Runs for a single frame per completion because completeBool is cleared at the end of
		// this block.
		if (completeBool) {

			successbool = true;
			cameras.Cam1Position = false;
			cameras.Cam2Position = false;
			cameras.EndCam = true;
			startBool = false;
			// Adds this round's reward to the saved total; for example, 200 saved plus Coins of 50
			// stores 250 under "score".
			TotalCoins = TotalCoins + Coins;
			
			PlayerPrefs.SetInt ("score",TotalCoins);
			
			totalCoinsText.text = TotalCoins.ToString();
			
			// Marks the current level N as done by setting "lvlN" to 1, and even levels also
			// report an achievement at 100 percent.
			if(PlayerPrefs.GetInt("level")==1)
			{
				PlayerPrefs.SetInt ("lvl1",1);
			}
			if(PlayerPrefs.GetInt("level")==2)
			{
				PlayerPrefs.SetInt ("lvl2",1);
				
					Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_LEVEL2", 100f, (bool success) => {
						// handle success or failure
						if (success) {
							Debug.Log ("1st achievement Success");
						} else {
							Debug.Log ("1st achievement Failed");
						}
					});
			}
			if(PlayerPrefs.GetInt("level")==3)
			{
				PlayerPrefs.SetInt ("lvl3",1);
			}
			if(PlayerPrefs.GetInt("level")==4)
			{
				PlayerPrefs.SetInt ("lvl4",1);
				
					Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_LEVEL4", 100f, (bool success) => {
						// handle success or failure
						if (success) {
							Debug.Log ("1st achievement Success");
						} else {
							Debug.Log ("1st achievement Failed");
						}
					});
			}
			if(PlayerPrefs.GetInt("level")==5)
			{
				PlayerPrefs.SetInt ("lvl5",1);
			}
			if(PlayerPrefs.GetInt("level")==6)
			{
				PlayerPrefs.SetInt ("lvl6",1);
				Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_LEVEL6", 100f, (bool success) => {
						// handle success or failure
						if (success) {
							Debug.Log ("1st achievement Success");
						} else {
							Debug.Log ("1st achievement Failed");
						}
					});
			}
			if(PlayerPrefs.GetInt("level")==7)
			{
				PlayerPrefs.SetInt ("lvl7",1);
			}
			if(PlayerPrefs.GetInt("level")==8)
			{
				PlayerPrefs.SetInt ("lvl8",1);
				Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_LEVEL8", 100f, (bool success) => {
						// handle success or failure
						if (success) {
							Debug.Log ("1st achievement Success");
						} else {
							Debug.Log ("1st achievement Failed");
						}
					});
			}
			if(PlayerPrefs.GetInt("level")==9)
			{
				PlayerPrefs.SetInt ("lvl9",1);
			}
			if(PlayerPrefs.GetInt("level")==10)
			{
				PlayerPrefs.SetInt ("lvl10",1);
				Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_LEVEL10", 100f, (bool success) => {
						// handle success or failure
						if (success) {
							Debug.Log ("1st achievement Success");
						} else {
							Debug.Log ("1st achievement Failed");
						}
					});
			}
		
			StartCoroutine (displayPanelComplete());
		
			completeBool = false;
		}



		// Checked every frame, even before the countdown starts, so any timer value below 1 fails
		// the round.
		if (timer < 1) {
			failBool = true;
		}
			
		if (failBool) {

			startBool = false;
			StartCoroutine (displayFailPanel());

			failBool = false;

			failBool1 = true;
			if(!failOnce)
			{admob.Admob.Instance ().removeBanner("gamePlay");
				admob.Admob.Instance().showBannerRelative(admob.AdSize.IABBanner,admob.AdPosition.BOTTOM_CENTER,0,"fail");
				failOnce = true;}
		}



		if (startBool) {
			timer -= Time.deltaTime;

			// For a timer of 75.4 this gives minutes "01" and seconds "15", shown as 01:15.
			string minutes = Mathf.Floor(timer / 60).ToString("00");
			string seconds = Mathf.Floor(timer % 60).ToString("00");

			timerTxt.text = minutes + ":" + seconds;

		}



	}

	void OnTriggerStay(Collider col)
	{
	if(col.tag == "Player")
	{
			if(Park.enabled)
			{
		// Adds 0.01 per physics step while the player stays inside, so a full fill takes 100
		// steps, about two seconds at the default 0.02 s fixed step.
		Park.fillAmount += 0.01f;
			}
	}
	
	}

	void OnTriggerExit(Collider col)
	{
		if(col.tag == "Player")
		{
			// Subtracting a whole 1 drops any progress back to empty, so leaving the area restarts
			// parking.
			Park.fillAmount -= 1f;
		}

	}

	IEnumerator displayPanelComplete()
	{

		yield return new WaitForSeconds (5f);
		CompletPanel.SetActive (true);
		StartCoroutine(adsFuncSuccess());

		admob.Admob.Instance ().removeBanner("gamePlay");
		admob.Admob.Instance().showBannerRelative(admob.AdSize.IABBanner,admob.AdPosition.BOTTOM_CENTER,0,"cmplt");
		  
		yield return null;
	}

	IEnumerator displayFailPanel()
	{
		// Waits five seconds only when the end-camera flag has already been set by a completion;
		// otherwise the fail panel shows at once.
		if (cameras.EndCam) {
			yield return new WaitForSeconds (5f);
		}
		FailPanel.SetActive (true);
		StartCoroutine(adsFuncFail());
		
		yield return null;
	}

	IEnumerator adsFuncFail()
	{
		yield return new WaitForSeconds (2f);
		// adbool is shared with adsFuncSuccess, so at most one interstitial shows per scene load,
		// and none when "ads1" is 1.
		if (adbool && PlayerPrefs.GetInt ("ads1") != 1) {

				
				// Tries the Heyzap interstitial first, then Unity Ads, and otherwise falls back to
				// StartApp; Heyzap and StartApp are reloaded after showing.
				if(HZInterstitialAd.IsAvailable())
				{
					HZInterstitialAd.Show ();
					HZInterstitialAd.Fetch();
					adbool = false;
				}
				else if(Advertisement.IsReady())
				{
				Advertisement.Show();
				adbool = false;
				}
			
			else 
			{
				StartAppWrapper.showAd();
				StartAppWrapper.loadAd();
				adbool=false;
			} 
		} 
		
		yield return null;
	}
	
	IEnumerator adsFuncSuccess()
	{
		yield return new WaitForSeconds (2f);
		if (adbool && PlayerPrefs.GetInt ("ads1") != 1) {
			
			// Same as adsFuncFail but with Unity Ads tried before Heyzap.
			if(Advertisement.IsReady())
				{
					Advertisement.Show();
					adbool = false;
				}
			else if(HZInterstitialAd.IsAvailable())
				{
					HZInterstitialAd.Show ();
					HZInterstitialAd.Fetch();
					adbool = false;
				}
			
			else 
			{
				StartAppWrapper.showAd();
				StartAppWrapper.loadAd();
				adbool=false;
			} 
		} 
		
		yield return null;
	}

public void postScore(int score)
{

	// Reports nothing unless the local user is signed in, and the result only goes to the log.
	if (Social.localUser.authenticated) {
			Social.ReportScore(score,GPGSIds.leaderboard_crazy_flying_pilot, (bool success) => {
					// handle success or failure
					if (success) {
						UnityEngine.Debug.Log ("Score post Success");
					} else {
						UnityEngine.Debug.Log ("Score post Failed");
					}
				});
			}

}

}
