/*
 * Plays the three menu scenes through the host's commands and checks loading, sound, panels,
 * links, skins, purchases, level locks and level loading. Each test starts at MainMenu with an
 * empty save folder, so PlayerPrefs set first apply before a scene reads them. click play twice
 * passes MainMenu and then PlaneSelection, and levelss N chooses level N in LevelSelection.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void LoadingPhaseShowsItsBannerForFiveSecondsThenTheMainBanner ()
	{
		// The loading panel and banner hold for five seconds: still up at 4.9 s, gone by 5.1 s,
		// when the Main banner replaces them, with no interstitial on a first start.
		Run ("wait 4.9");
		Assert.True (On ("loadingPanel"));
		Assert.True (Banner ("loading"));
		Run ("wait 0.2");
		Assert.False (On ("loadingPanel"));
		Assert.False (Banner ("loading"));
		Assert.True (Banner ("Main"));
		Assert.DoesNotContain ("interstitial", Said ());
	}

	[Fact]
	public void ReturningFromALevelShowsOneInterstitialUnlessAdsAreRemoved ()
	{
		ToLevel (1);
		// Back from a level, the menu shows one AdMob interstitial after its loading phase, and
		// removeAds stays shown; with ads set to 1, neither happens.
		Run ("click onMainMenu", "wait 5.1");
		Assert.Equal (1, Count (Said (), "AdMob interstitial shown"));
		Assert.True (On ("removeAds"));

		PlayerPrefs.SetInt ("ads", 1);
		Run ("click play", "click play", "click levelss 1", "wait 4", "click onMainMenu", "wait 5.1");
		Assert.DoesNotContain ("interstitial shown", Said ());
		Assert.False (On ("removeAds"));
	}

	[Fact]
	public void SoundSettingIsSavedAndAppliedByEachScene ()
	{
		// Turning sound off saves MusicOff 1 and MusicOn 0 and swaps which toggle shows.
		Run ("click SoundOffFunc");
		Assert.True (AudioListener.pause);
		Assert.Equal ((1, 0), (PlayerPrefs.GetInt ("MusicOff"), PlayerPrefs.GetInt ("MusicOn")));
		Assert.True (On ("SoundOn"));
		Assert.False (On ("SoundOff"));
		foreach (var press in new[] { "click play", "click play", "click levelss 1" }) {
			// The audio is unpaused before each scene change, so each scene must pause it again
			// from the saved setting.
			AudioListener.pause = false;
			Run (press, "wait 4");
			Assert.True (AudioListener.pause);
		}

		// Host.Start rebuilds MainMenu as a fresh launch, and the saved setting still pauses the
		// audio.
		Host.Start ();
		Assert.True (AudioListener.pause);
		Assert.True (On ("SoundOn"));
		Run ("click SoundOnFunc", "click play");
		Assert.False (AudioListener.pause);
		Assert.Equal ((0, 1), (PlayerPrefs.GetInt ("MusicOff"), PlayerPrefs.GetInt ("MusicOn")));
	}

	[Fact]
	public void SettingsAndStorePanelsSwapTheMainBanner ()
	{
		Run ("wait 5.1", "click OpenSettings");
		Assert.True (On ("settingsPanel"));
		Assert.Equal ((false, true), (Banner ("Main"), Banner ("setting")));
		Run ("click CloseSettings");
		Assert.False (On ("settingsPanel"));
		Assert.Equal ((true, false), (Banner ("Main"), Banner ("setting")));
		Run ("click OpenStore");
		Assert.True (On ("StorePanel"));
		Assert.Equal ((false, true), (Banner ("Main"), Banner ("store")));
		Run ("click CloseStore");
		Assert.False (On ("StorePanel"));
		Assert.Equal ((true, false), (Banner ("Main"), Banner ("store")));
	}

	[Fact]
	public void LinksOpenTheirAddresses ()
	{
		Said ();
		Run ("click MoreGames", "click rateYes", "click PrivacyLink");
		// Each of the three buttons opens an https address.
		Assert.Equal (3, Count (Said (), "OpenURL https://"));
	}

	[Fact]
	public void PlayLoadsPlaneSelectionWithTheMenuBannersDown ()
	{
		Run ("wait 5.1", "click OpenStore", "click play");
		Assert.Equal ("PlaneSelection", Engine.scene);
		Assert.False (Banner ("Main") || Banner ("store") || Banner ("setting"));
	}

	[Fact]
	public void SkinsWrapAroundAndShowTheirPriceUntilOwned ()
	{
		// Back from the first skin wraps to the last of four, index 3, at 1200 coins; two Next
		// from there go to 0 and then 1, at 350.
		Run ("click play", "click Back", "wait 0.02");
		var m = (Material)Host.assets["m"];
		Assert.Equal ("textur[3]", m.mainTexture.name);
		Assert.Equal (3, PlayerPrefs.GetInt ("PlaneColor"));
		Assert.Equal ("Need 1200 Coins to Purchase", Get<Text> ("txt").text);
		Assert.Equal ((true, false), (On ("purchaseBtn"), On ("selectbtn")));
		Run ("click Next", "click Next", "wait 0.02");
		Assert.Equal ("textur[1]", m.mainTexture.name);
		Assert.Equal ("Need 350 Coins to Purchase", Get<Text> ("txt").text);

		// Plane2 is the key for index 1; ownership is checked each frame, so one frame later the
		// price is gone and select replaces purchase.
		PlayerPrefs.SetInt ("Plane2", 1);
		Run ("wait 0.02");
		Assert.Equal ("", Get<Text> ("txt").text);
		Assert.Equal ((false, true), (On ("purchaseBtn"), On ("selectbtn")));
	}

	[Fact]
	public void BuyingASkinTakesItsPriceOnlyWhenThereAreEnoughCoins ()
	{
		PlayerPrefs.SetInt ("score", 1000);
		// Two Next reach index 2, saved as Plane3, whose 800 coins take 1000 to 200; Plane4 costs
		// 1200, so that purchase fails and nothing changes.
		Run ("click play", "click Next", "click Next", "click purchase");
		Assert.Equal ((200, 1), (PlayerPrefs.GetInt ("score"), PlayerPrefs.GetInt ("Plane3")));
		Assert.Equal ("200", Get<Text> ("Coins").text);

		Run ("click Next", "click purchase");
		Assert.Equal ((200, 0), (PlayerPrefs.GetInt ("score"), PlayerPrefs.GetInt ("Plane4")));
		Assert.Equal ("200", Get<Text> ("Coins").text);
	}

	[Fact]
	public void PlaneSelectionPlaysOnOrGoesBackWithAnInterstitial ()
	{
		Run ("click play", "click back");
		Assert.Equal ("MainMenu", Engine.scene);
		Assert.Contains ("AdMob interstitial shown", Said ());
		Run ("click play", "click play");
		Assert.Equal ("LevelSelection", Engine.scene);
	}

	[Fact]
	public void EachClearedLevelUnlocksTheNext ()
	{
		// A cleared lvl3 unlocks only level 4; with lvl3 reset, level 4 is locked again, and
		// UNLOCKLEVELS 1 hides the unlockLevels button.
		PlayerPrefs.SetInt ("lvl3", 1);
		Run ("click play", "click play", "wait 0.02");
		Assert.False (On ("lock4"));
		Assert.True (On ("lock2") && On ("lock3") && On ("lock5") && On ("unlockLevels"));
		PlayerPrefs.SetInt ("lvl3", 0);
		PlayerPrefs.SetInt ("UNLOCKLEVELS", 1);
		Run ("click back", "click play", "wait 0.02");
		Assert.True (On ("lock4"));
		Assert.False (On ("unlockLevels"));
	}

	[Fact]
	public void ChoosingALevelLoadsItAfterFourSecondsWithOneInterstitial ()
	{
		// A double click still gives one interstitial, and the level loads between 3.9 s and 4.1 s
		// later, with 3 saved as level.
		Run ("click play", "click play", "click levelss 3", "click levelss 3");
		Assert.True (On ("loadingPanel"));
		Assert.True (Banner ("loading"));
		Assert.Equal (1, Count (Said (), "AdMob interstitial shown"));
		Run ("wait 3.9");
		Assert.Equal ("LevelSelection", Engine.scene);
		Run ("wait 0.2");
		Assert.Equal (("Level1", 3), (Engine.scene, PlayerPrefs.GetInt ("level")));
	}

	[Fact]
	public void ALevelOutsideOneToTenLoadsNothingAndBackReturns ()
	{
		// 11 is outside the ten levels: after 4.1 s the scene is unchanged and level is still 0.
		Run ("click play", "click play", "click levelss 11", "wait 4.1");
		Assert.Equal (("LevelSelection", 0), (Engine.scene, PlayerPrefs.GetInt ("level")));
		Run ("click back");
		Assert.Equal ("PlaneSelection", Engine.scene);
	}
}
