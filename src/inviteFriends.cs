/*
 * Captures part of the screen to a PNG under persistentDataPath. Outside the editor, it offers the
 * image through an Android ACTION_SEND share intent with a text message and subject.
 * shareScreenshot starts the capture coroutine only when none is already running, guarded by
 * isProcessing.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using UnityEngine.UI;
using GoogleMobileAds.Api;
public class inviteFriends : MonoBehaviour
{
	private bool isProcessing = false;
	/// <summary>
	/// startX and startY are fractions of the screen size; valueX and valueY give the width and
	/// height in hundredths of a percent.
	/// </summary>
	public float startX, startY;
	public int valueX, valueY;
	public void shareScreenshot() { 
		if(!isProcessing) { 
			StartCoroutine(captureScreenshot()); 
		} 
	} 

	public IEnumerator captureScreenshot() {
		isProcessing = true;
		// Waiting for the end of the frame means ReadPixels captures the fully rendered image.
		yield return new WaitForEndOfFrame();

		// Example: on a 1920x1080 screen, valueX 5000 and valueY 10000 give a 960x1080 texture,
		// and startX 0.25 starts reading at pixel x 480.
		Texture2D screenTexture=new Texture2D(Screen.width * valueX / 10000, Screen.height * valueY / 10000, TextureFormat.RGB24, true);
		screenTexture.ReadPixels(new Rect(Screen.width * startX,Screen.height * startY,Screen.width * valueX / 10000,Screen.height * valueY / 10000),0,0);
		screenTexture.Apply ();
		WWW www = new WWW("File://" +  Application.persistentDataPath + "/Screenshot.png");
		Texture2D image = www.texture; // here you receive the texture
		byte[] dataToSave = screenTexture.EncodeToPNG();
		string destination = Path.Combine(Application.persistentDataPath,System.DateTime.Now.ToString("image")+".png");
		File.WriteAllBytes(destination, dataToSave);
		Destroy (screenTexture);
		Destroy (image);

		try {
			if(!Application.isEditor){
				AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
				AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
				intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
				AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
				AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse","file://"+destination);
				intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);  
				intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), "Come, Compete with me and Beat my High Score \nAirplane Parking 3D\nhttps://play.google.com/store/apps/details?id=com.airplane.sim.park.extrem.apps"); 
				intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"),"Can you do that?"); 
				intentObject.Call<AndroidJavaObject>("setType", "image/png");

				AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");     
				currentActivity.Call("startActivity", intentObject);
			}
		} finally {
			// Runs even if a Java call throws, so a failed share does not block later captures.
			isProcessing = false;
		}
	}
}
