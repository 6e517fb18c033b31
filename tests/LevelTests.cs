/*
 * Drives one level through the host's text commands and checks what its scripts do: the intro, the
 * countdown, parking, crashes, ads, pausing, scene changes, cameras, props, sharing and score
 * posts. Each test inherits Play, whose constructor starts a fresh game with a new save folder,
 * then calls ToLevel to walk the menus into the Level1 scene, usually skipping the intro. A wait
 * of S seconds becomes round(S / 0.02) frames, so wait 0.02 is one frame and wait 0.9 is 45. Said
 * drains the captured console output, so a test reads only what was printed since its previous
 * call.
 */
using System;
using System.Buffers.Binary;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;

public class LevelTests : Play
{
	[Fact]
	public void LevelTurnsOnItsObjectsSkyboxAndPlaneSkin ()
	{
		// PlaneColor 2 is saved before the level loads, so the shared material m should carry
		// textur[2], the third of the host's four textures.
		PlayerPrefs.SetInt ("PlaneColor", 2);
		// Level 4 still loads the Level1 scene; the intro is left running here.
		ToLevel (4, false);
		for (int i = 0; i < 10; i++)
			Assert.Equal (i == 3, On ("levels[" + i + "]"));
		Assert.Equal ("stormySkybox", RenderSettings.skybox.name);
		Assert.Equal ("textur[2]", ((Material)Host.assets["m"]).mainTexture.name);
		Assert.Equal ((true, false), (Banner ("gamePlay"), Banner ("loading")));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void IntroLandsThePlaneAndTakesTheCameraToCam1ThenCam2 ()
	{
		ToLevel (1, false);
		Assert.True (Get<Animator> ("PlaneAnim").GetBool ("Fly"));
		// At 0.9 s the plane and the countdown have not started; by 1.1 s both have, so they begin
		// between those two times.
		Run ("wait 0.9");
		Assert.False (On ("Plane1") || CompleteScript.startBool);
		Run ("wait 0.2");
		Assert.True (On ("Plane1") && On ("pause2") && CompleteScript.startBool);
		Assert.False (On ("LandingPlane") || On ("pause1"));
		var camera = Host.Find ("main_Camera").transform;
		var cam1 = Host.Find ("Cam1").transform.position;
		// far is the camera's start distance to Cam1, about 94.9 units from (0, 40, -120) to (0,
		// 10, -30); 1.5 s later the camera must be closer by at least one unit without having
		// arrived, which rules out both standing still and jumping.
		var far = Vector3.Distance (camera.position, cam1);
		Run ("wait 1.5");
		Assert.InRange (Vector3.Distance (camera.position, cam1), 1, far - 1);
		Assert.True (On ("cube") && On ("main_Camera"));
		// Three more seconds end the intro: the cube and main camera go off and Cam2 takes over.
		Run ("wait 3");
		Assert.False (On ("cube") || On ("main_Camera"));
		Assert.True (On ("Cam2"));
	}

	[Fact]
	public void SkippingGoesStraightToTheParkedPlaneAndCam2 ()
	{
		ToLevel (1, false);
		Run ("click skipAnimation");
		Assert.False (On ("pauseButton"));
		Run ("wait 0.02");
		Assert.True (On ("Plane1") && On ("Cam2") && CompleteScript.startBool);
		Assert.False (On ("LandingPlane") || On ("main_Camera"));
		Assert.True (Host.Find ("main_Camera").transform.position == Host.Find ("Cam2").transform.position);
		// After a restart and a second skip, main_Camera must again sit at Cam2, so the skip works
		// in a reloaded scene too.
		Run ("click onRestart", "wait 4.5", "click skipAnimation", "wait 1");
		Assert.True (Host.Find ("main_Camera").transform.position == Host.Find ("Cam2").transform.position);
	}

	[Fact]
	public void CountdownFreezesWhilePausedAndFailsUnderOneSecond ()
	{
		ToLevel (1);
		// Setting timer to 3.3 s and waiting 0.5 s leaves 2.8 s, shown as 00:02, so the display
		// drops the fraction.
		Get<CompleteScript> ("ParkingZone").timer = 3.3f;
		Run ("wait 0.5");
		Assert.Equal ("00:02", Get<Text> ("timerTxt").text);
		// Two seconds paused leave the text at 00:02, so the countdown stops while the game is
		// paused.
		Run ("click onPause", "wait 2", "click onResume");
		Assert.Equal ("00:02", Get<Text> ("timerTxt").text);
		Assert.False (On ("FailPanel"));
		// 2.1 s more takes 2.8 s down to 0.7 s, and the level has failed by then, which is under
		// one second rather than at zero.
		Run ("wait 2.1");
		Assert.True (On ("FailPanel") && Banner ("fail"));
	}

	/// <summary>
	/// Restarts the level, takes the named networks out of AdNetworks.ready and zeroes the timer to
	/// force a fail; the first Said drops the restart's output, so only what the fail printed is
	/// returned.
	/// </summary>
	string FailAd (params string[] notReady)
	{
		Run ("click onRestart");
		foreach (var network in notReady)
			AdNetworks.ready.Remove (network);
		Get<CompleteScript> ("ParkingZone").timer = 0;
		Said ();
		Run ("wait 2.1");
		Assert.True (Banner ("fail") && !Banner ("gamePlay"));
		return Said ();
	}

	[Fact]
	public void FailShowsOneAdFromHeyzapThenUnityAdsThenStartAppUnlessAds1 ()
	{
		ToLevel (1);
		var said = FailAd ();
		// Count splits on the phrase, so exactly one interstitial is shown whichever network
		// serves it.
		Assert.Equal (1, Count (said, "interstitial shown"));
		Assert.Contains ("Heyzap interstitial shown", said);
		Assert.Contains ("Unity Ads interstitial shown", FailAd ("Heyzap"));
		Assert.Contains ("StartApp interstitial shown", FailAd ("Heyzap", "Unity Ads"));
		// ads1 is the pref that turns the fail ad off.
		PlayerPrefs.SetInt ("ads1", 1);
		Assert.DoesNotContain ("interstitial", FailAd ());
	}

	[Fact]
	public void ParkingFillsTheImageThenWinsCoinsTheLevelAndItsAchievement ()
	{
		// Starting from 100 coins, the 50 the host gives ParkingZone should bring the score to
		// 150.
		PlayerPrefs.SetInt ("score", 100);
		ToLevel (2);
		// Signing in first lets the achievement be reported; 1 s inside the zone with tag Player
		// fills Park about halfway.
		Run ("signin", "enter ParkingZone Player", "wait 1");
		Assert.InRange (Get<Image> ("Park").fillAmount, 0.4f, 0.6f);
		Run ("exit ParkingZone Player");
		// Leaving the zone resets the fill to zero instead of holding it.
		Assert.Equal (0, Get<Image> ("Park").fillAmount);
		Run ("enter ParkingZone Player", "wait 2.1");
		// ParkingZone's material is the one the host made under the name ParkingZone m.
		Assert.Equal ("GreenTexture", ((Material)Host.assets["ParkingZone m"]).mainTexture.name);
		Assert.Equal ((150, 1), (PlayerPrefs.GetInt ("score"), PlayerPrefs.GetInt ("lvl2")));
		Assert.Equal ("150", Get<Text> ("totalCoinsText").text);
		Assert.Contains ("Games service: achievement YOUR_ACHIEVEMENT_ID_LEVEL2 at 100%", Said ());
		Assert.True (On ("Cam2") && !On ("CompletPanel"));
		// The complete panel waits 5 s after parking; 2.1 s later one Unity Ads interstitial shows
		// and the score is still 150.
		Run ("wait 5");
		Assert.True (On ("CompletPanel") && Banner ("cmplt") && !Banner ("gamePlay"));
		Run ("wait 2.1");
		Assert.Equal (1, Count (Said (), "Unity Ads interstitial shown"));
		Assert.Equal (150, PlayerPrefs.GetInt ("score"));
	}

	[Fact]
	public void TouchingAnythingButPlayerCubeeOrRoadCrashesThePlane ()
	{
		ToLevel (1);
		// Entering PlaneMovement with Player first starts the plane moving, so the crash can be
		// seen to stop it.
		Run ("enter PlaneMovement Player");
		foreach (var tag in new[] { "Player", "Cubee", "Road" })
			Run ("enter Plane1 " + tag, "wait 0.02");
		Assert.False (On ("Blast") || CompleteScript.failBool1);
		// Building is a tag outside the three harmless ones, and the crash shows within two
		// frames.
		Run ("enter Plane1 Building", "wait 0.04");
		Assert.True (On ("Blast") && On ("DestroyedPlane") && On ("m") && Banner ("fail"));
		Assert.False (On ("plane1") || Get<MeshRenderer> ("plane1").enabled || PlaneMovement.mov);
		// The fail panel follows the crash after 5 s: still hidden at 4.9 s, shown by 5.1 s.
		Run ("wait 4.9");
		Assert.False (On ("FailPanel"));
		Run ("wait 0.2");
		Assert.True (On ("FailPanel"));
	}

	[Fact]
	public void ACollisionCrashesThePlane ()
	{
		ToLevel (1);
		// hit delivers a collision rather than a trigger entry, and it crashes the plane the same
		// way.
		Run ("hit plane1", "wait 0.04");
		Assert.True (On ("m") && On ("Blast") && On ("DestroyedPlane") && CompleteScript.failBool1);
		Assert.False (On ("plane1"));
	}

	[Fact]
	public void APlayerSendsThePlaneToItsPointAtFifteenUnitsASecond ()
	{
		ToLevel (1);
		var plane = Host.Find ("plane").transform;
		// A Car tag leaves the plane still; Player moves it from (0, 0, 30) toward PlanePoint at
		// (30, 0, 30), so after 1 s x is 15 and it faces +x, a yaw of 90.
		Run ("enter PlaneMovement Car", "wait 1");
		Assert.Equal (0, plane.position.x);
		Run ("enter PlaneMovement Player", "wait 1");
		Assert.InRange (plane.position.x, 14.9f, 15.1f);
		Assert.True (plane.rotation == Quaternion.Euler (0, 90, 0));
		// 1.1 s more would carry it 16.5 units with only 15 left, so ending on PlanePoint shows
		// the move stops there.
		Run ("wait 1.1");
		Assert.True (plane.position == Host.Find ("PlanePoint").transform.position);
	}

	[Fact]
	public void PauseFreezesTheGameWithOneAdAndResumeUndoesIt ()
	{
		PlayerPrefs.SetInt ("MusicOn", 1);
		ToLevel (1);
		Run ("click onPause");
		Assert.True (On ("pausePanel") && AudioListener.pause && Banner ("pause") && !Banner ("gamePlay"));
		Assert.Equal (0, Time.timeScale);
		Assert.Contains ("Unity Ads interstitial shown", Said ());
		// startBool is cleared here so that resume can be seen to set it again.
		CompleteScript.startBool = false;
		Run ("click onResume");
		Assert.False (On ("pausePanel") || AudioListener.pause || Banner ("pause"));
		Assert.True (Time.timeScale == 1 && CompleteScript.startBool);
		Run ("click onPause");
		// A second pause in the same scene shows no interstitial.
		Assert.DoesNotContain ("interstitial", Said ());
	}

	/// <summary>
	/// Like FailAd, for the pause ad; the restart gives a new scene, so each call can show one
	/// pause ad.
	/// </summary>
	string PauseAd (params string[] notReady)
	{
		Run ("click onRestart");
		foreach (var network in notReady)
			AdNetworks.ready.Remove (network);
		Said ();
		Run ("click onPause");
		return Said ();
	}

	[Fact]
	public void PauseAdFallsBackToAppLovinThenHeyzapThenStartAppUnlessAds ()
	{
		ToLevel (1);
		// With AppLovin preloaded, the pause ad goes to Unity Ads, then AppLovin, Heyzap and
		// StartApp, and the ads pref stops them all.
		AppLovin.PreloadInterstitial ();
		Assert.Contains ("AppLovin interstitial shown", PauseAd ("Unity Ads"));
		Assert.Contains ("Heyzap interstitial shown", PauseAd ("Unity Ads", "AppLovin"));
		Assert.Contains ("StartApp interstitial shown", PauseAd ("Unity Ads", "AppLovin", "Heyzap"));
		PlayerPrefs.SetInt ("ads", 1);
		Assert.DoesNotContain ("interstitial", PauseAd ());
	}

	[Fact]
	public void RestartMainMenuAndNextLoadTheirScenesWithTheLevelBannersRemoved ()
	{
		ToLevel (1);
		Run ("click onPause", "click onRestart");
		Assert.Equal (("Level1", 1f), (Engine.scene, Time.timeScale));
		Assert.False (Banner ("pause"));
		Run ("click onPause", "click onMainMenu");
		Assert.Equal ("MainMenu", Engine.scene);
		Assert.False (Banner ("pause"));
		ToLevel (1);
		// Parking then 7.2 s covers the 2 s fill and the 5 s before the complete panel; onNext
		// leads to LevelSelection with lock2 gone, as clearing level 1 unlocks level 2.
		Run ("enter ParkingZone Player", "wait 7.2", "click onNext", "wait 0.02");
		Assert.Equal ("LevelSelection", Engine.scene);
		Assert.False (Banner ("cmplt") || On ("lock2"));
	}

	[Fact]
	public void HudHidesUnderAPauseAndShowsWhenTheCountdownStartsOrResumes ()
	{
		ToLevel (1, false);
		Assert.False (On ("objects2[0]"));
		// The HUD comes on as the countdown starts between 0.9 s and 1.1 s; resume turns
		// objects2[0] back on even after the test switched it off.
		Run ("wait 1.1");
		Assert.True (On ("objects2[0]") && On ("objects2[1]") && On ("objects1[0]"));
		Host.Find ("objects2[0]").SetActive (false);
		Run ("click onPause", "wait 0.02");
		Assert.False (On ("objects1[0]") || On ("objects1[1]"));
		Run ("click onResume", "wait 0.02");
		Assert.True (On ("objects2[0]"));
	}

	[Fact]
	public void DriveReverseAndTheCameraSwitch ()
	{
		ToLevel (1);
		Run ("click R");
		Assert.True (On ("btnR") && On ("reverse") && !On ("btnD") && !On ("drive"));
		Run ("click D");
		Assert.True (On ("btnD") && On ("drive") && !On ("btnR") && !On ("reverse"));
		Run ("click Change");
		Assert.Equal ((false, true), (On ("cameras[0]"), On ("cameras[1]")));
		Run ("click Change");
		Assert.Equal ((true, false), (On ("cameras[0]"), On ("cameras[1]")));
		var cameraSwitch = Get<CameraSwitch> ("CameraSwitch");
		// A third camera, starting off, is added so the test can check that Change steps 0 to 1 to
		// 2 and wraps back to 0.
		cameraSwitch.cameras = cameraSwitch.cameras.Append (new GameObject ("cameras[2]").AddComponent<Camera> ()).ToArray ();
		Host.Find ("cameras[2]").SetActive (false);
		foreach (var on in new[] { 1, 2, 0 }) {
			Run ("click Change");
			for (int i = 0; i < 3; i++)
				Assert.Equal (i == on, On ("cameras[" + i + "]"));
		}
	}

	[Fact]
	public void PropsSpinAndTheTimedObjectGoesAfterItsGameTimeLeavingItsChild ()
	{
		ToLevel (1, false);
		FanRotation.move = true;
		Run ("wait 1.8");
		Assert.True (Host.Find ("PlaneRotation").transform.rotation == Quaternion.Euler (0, 90, 0));
		Assert.True (Host.Find ("Fan").transform.rotation == Quaternion.Euler (0, 0, 90));
		// m_TimeOut is 3 s: after 1.8 s, 2 s paused and 1.3 s more, 3.1 s of game time have run,
		// so the pause did not count; m_DetachChildren true leaves the child in place.
		Run ("click onPause", "wait 2", "click onResume");
		Assert.NotNull (Host.Find ("TimedObjectDestructor"));
		Run ("wait 1.3");
		Assert.Null (Host.Find ("TimedObjectDestructor"));
		Assert.NotNull (Host.Find ("TimedObjectDestructor child"));
	}

	[Fact]
	public void TheTimedObjectTakesItsChildWhenNotDetaching ()
	{
		ToLevel (1, false);
		// m_DetachChildren is private, so reflection sets it to false; after 3.1 s the child is
		// destroyed with its parent.
		typeof (TimedObjectDestructor).GetField ("m_DetachChildren", BindingFlags.Instance | BindingFlags.NonPublic).SetValue (Get<TimedObjectDestructor> ("TimedObjectDestructor"), false);
		Run ("wait 3.1");
		Assert.Null (Host.Find ("TimedObjectDestructor child"));
	}

	[Fact]
	public void ShareWritesTheCapturedPartAsAPngAndHandsTheIntentToTheDevice ()
	{
		ToLevel (1);
		// Two quick clicks still make one PNG, which Single requires, and one startActivity. A
		// PNG's IHDR stores width and height as big-endian 32-bit integers at bytes 16 and 20,
		// here 540 by 960.
		Run ("click shareScreenshot", "click shareScreenshot", "wait 0.02");
		var png = Directory.GetFiles (Application.persistentDataPath, "*.png").Single ();
		var bytes = File.ReadAllBytes (png);
		Assert.Equal ((540, 960), (BinaryPrimitives.ReadInt32BigEndian (bytes.AsSpan (16)), BinaryPrimitives.ReadInt32BigEndian (bytes.AsSpan (20))));
		var said = Said ();
		Assert.Equal (1, Count (said, "startActivity"));
		Assert.Contains ("setAction(android.intent.action.SEND)", said);
		Assert.Contains ("putExtra(android.intent.extra.STREAM, android.net.Uri.parse(file://" + png + "))", said);
		Assert.Contains ("putExtra(android.intent.extra.SUBJECT, Can you do that?)", said);
		Assert.Contains ("setType(image/png)", said);
		// A later click shares again: one new startActivity since the last Said.
		Run ("click shareScreenshot", "wait 0.02");
		Assert.Equal (1, Count (Said (), "startActivity"));
	}

	[Fact]
	public void ScoresArePostedOnlyWhileSignedIn ()
	{
		ToLevel (1);
		// Before signin no score is posted; afterwards the score goes to the leaderboard and the
		// callback reports success.
		Run ("click postScore 120");
		Assert.DoesNotContain ("Score post", Said ());
		Run ("signin", "click postScore 120");
		var said = Said ();
		Assert.Contains ("Games service: score 120 on YOUR_LEADERBOARD_ID", said);
		Assert.Contains ("Score post Success", said);
	}
}
