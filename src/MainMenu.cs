using UnityEngine;
using SimpleJSON;


using StartApp;

using GoogleMobileAds.Api;

/// <summary>
/// Runs the main menu. Start initialises the StartApp and AdMob plugins, requests an interstitial,
/// and applies the saved sound and ad-removal state. For the first five seconds, Update keeps a
/// loading panel and a "loading" banner up and may show that interstitial; after that it swaps in
/// the "Main" banner. The settings and store panels trade the "Main" banner for a named top banner
/// and back, and play removes every menu banner before leaving.
/// </summary>
public class MainMenu : MonoBehaviour {
	public GameObject settingsPanel , StorePanel , rateUsPanel ;
	public GameObject SoundOn , SoundOff , loadingPanel , removeAds ;
	public float timer;
	private bool loadAd,loadingBannerOnce,mainBannerOnce, adbool;



	// Use this for initialization
	void Start () {

		loadAd = true;
		loadingBannerOnce = true;
		mainBannerOnce = true;
	    adbool = true;

		// Length of the loading phase in seconds; at 60 frames per second that is about 300 Update
		// calls.
		timer = 5.0f;
		Time.timeScale = 1;


        StartAppWrapper.init();
        StartAppWrapper.loadAd();
        StartAppWrapper.showSplash();

        admob.Admob.Instance().initAdmob("YOUR_ADMOB_BANNER_ID", "YOUR_ADMOB_INTERSTITIAL_ID");
        // Requested here so it can be ready during the loading phase, when Update checks
        // isInterstitialReady.
        admob.Admob.Instance().loadInterstitial();

        if (PlayerPrefs.GetInt("MusicOff") == 1)
        {

            AudioListener.pause = true;
            // SoundOn is the button that turns sound back on, so it is shown while music is off.
            SoundOn.SetActive(true);
            SoundOff.SetActive(false);
        }

        if (PlayerPrefs.GetInt("MusicOn") == 1)
        {


            AudioListener.pause = false;

            SoundOn.SetActive(false);
            SoundOff.SetActive(true);
        }

        // An "ads" value of 1 also suppresses the interstitial in Update.
        if (PlayerPrefs.GetInt("ads") == 1)
        {
            removeAds.SetActive(false);
        }

    }
	
	// Update is called once per frame
	void Update () {

		// The timer is never reset, so once it passes zero the second branch runs on every later
		// frame.
		timer -= Time.deltaTime;

    

		if (timer > 0) {
		
			// loadingBannerOnce and mainBannerOnce make each banner request happen a single time
			// instead of every frame.
			if (loadingBannerOnce) {
                admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle, admob.AdPosition.BOTTOM_LEFT, 0, "loading");
                loadingBannerOnce = false;
			}

			// MainClicked is cleared after the interstitial shows, so one click yields at most one
			// interstitial. If none is ready within the five seconds, none is shown.
			if (GameManager.MainClicked && PlayerPrefs.GetInt ("ads") != 1 && admob.Admob.Instance().isInterstitialReady()) {

                admob.Admob.Instance().showInterstitial();
                GameManager.MainClicked = false;
			}
			loadingPanel.SetActive (true);
		}

		if (timer <= 0) {
			if (mainBannerOnce) {
                admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle, admob.AdPosition.BOTTOM_LEFT, 0, "Main");
                mainBannerOnce = false;
			}
			 
            // Runs every frame after the timer expires, so the "loading" banner is removed by name
            // repeatedly.
            admob.Admob.Instance().removeBanner("loading");
            loadingPanel.SetActive (false);
		}

	}


	/// <summary>
	/// Removes all three menu banners, because any one of them may be showing depending on which
	/// panel was opened last.
	/// </summary>
	public void play(){

        admob.Admob.Instance().removeBanner("Main");
        admob.Admob.Instance().removeBanner("store");
        admob.Admob.Instance().removeBanner("setting");
        Application.LoadLevel("PlaneSelection");
    }


    public void MoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample%20Studio&hl=en");
    }


    public void OpenSettings(){
		settingsPanel.SetActive (true);

        admob.Admob.Instance().removeBanner("Main");
        // The settings panel uses a smaller top banner in place of the medium rectangle.
        admob.Admob.Instance().showBannerRelative(admob.AdSize.IABBanner, admob.AdPosition.TOP_CENTER, 0, "setting");
    }


	public void CloseSettings(){
		settingsPanel.SetActive (false);


        admob.Admob.Instance().removeBanner("setting");
        admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle, admob.AdPosition.BOTTOM_LEFT, 0, "Main");
    }

	public void OpenStore(){
		StorePanel.SetActive (true);
        admob.Admob.Instance().removeBanner("Main");
        admob.Admob.Instance().showBannerRelative(admob.AdSize.IABBanner, admob.AdPosition.TOP_CENTER, 0, "store");

    }

	public void CloseStore(){
		StorePanel.SetActive (false);
        admob.Admob.Instance().removeBanner("store");
        admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle, admob.AdPosition.BOTTOM_LEFT, 0, "Main");

    }

	public void SoundOnFunc(){
		AudioListener.pause = false;
		// Both keys are written so that Start's two checks agree: MusicOff 0 and MusicOn 1.
		PlayerPrefs.SetInt ("MusicOff", 0);
		PlayerPrefs.SetInt ("MusicOn", 1);
		SoundOn.SetActive (false);
		SoundOff.SetActive (true);
	}


	public void SoundOffFunc(){
		AudioListener.pause = true;
		PlayerPrefs.SetInt ("MusicOff", 1);
		PlayerPrefs.SetInt ("MusicOn", 0);
		SoundOn.SetActive (true);
		SoundOff.SetActive (false);
	}

	public void rateYes(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.airplane.sim.park.extrem.apps");
	}

    public void PrivacyLink()
    {
        Application.OpenURL("https://studio-site.example/p/privacy-policy.html");
    }


}
