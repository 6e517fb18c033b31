/*
 * Runs a plane-selection screen. Next and Back cycle an index over the textures, apply the chosen
 * texture to a shared material and save the index as "PlaneColor" in PlayerPrefs. Update reads
 * that saved index each frame to show the select or purchase button with a coin price. The
 * purchase method spends the stored "score" to set a per-plane owned flag. Start restores coins,
 * audio pause and the index, and sets up a banner tagged "planeselect" that play and back remove
 * before loading another scene.
 */
using admob;
using UnityEngine;
using UnityEngine.UI;

public class PlaneSelection : MonoBehaviour
{
    public GameObject purchaseBtn;

    public GameObject selectbtn;

    public GameObject rateUsBtn;

    public GameObject ratePanel;

    public GameObject unlockPlanes;

    public Material m;

    public Texture[] textur;

    public GameObject Plane;

    /// <summary>
    /// Static, so the value outlives this object across scene loads; Start overwrites it from
    /// "PlaneColor".
    /// </summary>
    public static int currentIndex = 0;

    /// <summary>
    /// Working copy of the "score" pref; purchase deducts from it and writes the result back.
    /// </summary>
    public int totalCoins;

    public Text txt;

    public Text Coins;

    void Start() {
        if (PlayerPrefs.GetInt("unlockplanes") == 1)
            unlockPlanes.SetActive(false);

        Coins.text = PlayerPrefs.GetInt("score").ToString();

        txt.text = string.Empty;

        if (PlayerPrefs.GetInt("MusicOff") == 1)
            AudioListener.pause = true;

        // Checked after MusicOff, so if both flags are 1 the listener ends up unpaused.
        if (PlayerPrefs.GetInt("MusicOn") == 1)
            AudioListener.pause = false;

        // Sets the time scale to 1 so this screen runs at normal speed even if it was changed
        // before loading.
        Time.timeScale = 1.0f;

        totalCoins = PlayerPrefs.GetInt("score");

        currentIndex = PlayerPrefs.GetInt("PlaneColor");

        Admob.Instance().initAdmob("ca-app-pub-0000000000000000/0000000000", "ca-app-pub-0000000000000000/0000000001");
        Admob.Instance().loadInterstitial();
        Admob.Instance().showBannerRelative(AdSize.IABBanner, AdPosition.TOP_LEFT, 0, "planeselect");

    }
    /// <summary>
    /// Refreshes the buttons every frame from the saved index. Index 0 is always selectable.
    /// Indexes 1 to 3 show a price of 350, 800 or 1200 coins until their "Plane2", "Plane3" or
    /// "Plane4" flag is 1. For any other index no branch runs, and the buttons keep their previous
    /// state.
    /// </summary>
    void Update() {

        if (PlayerPrefs.GetInt("PlaneColor") == 0) {
            txt.text = string.Empty;
            selectbtn.SetActive(true);
            purchaseBtn.SetActive(false);
            rateUsBtn.SetActive(false);
        }
        if (PlayerPrefs.GetInt("PlaneColor") == 1) {
            selectbtn.SetActive(false);
            purchaseBtn.SetActive(true);
            rateUsBtn.SetActive(false);
            txt.text = "Need 350 Coins to Purchase";
            if (PlayerPrefs.GetInt("Plane2") == 1) {
                txt.text = string.Empty;
                purchaseBtn.SetActive(false);
                selectbtn.SetActive(true);
            }
            else {
                purchaseBtn.SetActive(true);
            }
        }
        if (PlayerPrefs.GetInt("PlaneColor") == 2) {
            selectbtn.SetActive(false);
            rateUsBtn.SetActive(false);
            txt.text = "Need 800 Coins to Purchase";
            if (PlayerPrefs.GetInt("Plane3") == 1) {
                txt.text = string.Empty;
                selectbtn.SetActive(true);
                purchaseBtn.SetActive(false);
            }
            else {
                purchaseBtn.SetActive(true);
            }
        }
        if (PlayerPrefs.GetInt("PlaneColor") == 3) {
            selectbtn.SetActive(false);
            rateUsBtn.SetActive(false);
            txt.text = "Need 1200 Coins to Purchase";
            if (PlayerPrefs.GetInt("Plane4") == 1) {
                txt.text = string.Empty;
                selectbtn.SetActive(true);
                purchaseBtn.SetActive(false);

            }
            else {
                purchaseBtn.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Wraps forward: with four textures, index 3 goes to 0. Saving the index is what lets Update
    /// and purchase see the change.
    /// </summary>
    public void Next() {
        if (currentIndex < textur.Length - 1)
            currentIndex++;
        else {
            currentIndex = 0;
        }
        m.mainTexture = textur[currentIndex];
        PlayerPrefs.SetInt("PlaneColor", currentIndex);
    }
    /// <summary>
    /// Wraps backward: from index 0 it jumps to textur.Length - 1.
    /// </summary>
    public void Back() {
        if (currentIndex > 0)
            currentIndex--;
        else {
            currentIndex = textur.Length - 1;
        }
        m.mainTexture = textur[currentIndex];
        PlayerPrefs.SetInt("PlaneColor", currentIndex);
    }
    public void play() {
        // The tag must match the one passed to showBannerRelative in Start.
        Admob.Instance().removeBanner("planeselect");
        Plane.SetActive(false);
        Application.LoadLevel("LevelSelection");
    }

    /// <summary>
    /// The saved index selects at most one branch, so one call buys at most one plane, and with too
    /// few coins nothing changes. Example: 1000 coins on index 2 leaves 200 coins and sets
    /// "Plane3".
    /// </summary>
    public void purchase() {
        //for plane 2
        if (totalCoins >= 350 && PlayerPrefs.GetInt("PlaneColor") == 1) {
            PlayerPrefs.SetInt("Plane2", 1);
            totalCoins = totalCoins - 350;

            PlayerPrefs.SetInt("score", totalCoins);
            txt.text = string.Empty;

        }
        //for plane 3
        if (totalCoins >= 800 && PlayerPrefs.GetInt("PlaneColor") == 2) {
            PlayerPrefs.SetInt("Plane3", 1);
            totalCoins = totalCoins - 800;

            PlayerPrefs.SetInt("score", totalCoins);
            txt.text = string.Empty;

        }
        //for plane 4
        if (totalCoins >= 1200 && PlayerPrefs.GetInt("PlaneColor") == 3) {
            PlayerPrefs.SetInt("Plane4", 1);
            totalCoins = totalCoins - 1200;

            PlayerPrefs.SetInt("score", totalCoins);
            txt.text = string.Empty;

        }
        // Reads the value back from prefs, so the label shows what was stored.
        Coins.text = PlayerPrefs.GetInt("score").ToString();
    }

    public void back() {
        Admob.Instance().removeBanner("planeselect");
        // The interstitial is shown only if it is already loaded, and GameManager.MainClicked is
        // cleared only in that case. MainMenu loads either way.
        if (Admob.Instance().isInterstitialReady()) {
            Admob.Instance().showInterstitial();
            GameManager.MainClicked = false;
        }
            Application.LoadLevel("MainMenu");
    }
}
