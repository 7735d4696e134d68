/*
 * Wraps a native Android ad object so game code can control a banner ad (show, hide, pause,
 * resume, reload) and an interstitial (load, query, show). Awake creates the Java object once.
 * Each public method forwards a call of the same or similar name to it, then logs when
 * Config.DEBUG is set. Every forward sits behind the Android platform test, so on other platforms
 * the methods only log and the boolean queries return false.
 */
using UnityEngine;

public class AdmobController : MonoBehaviour
{
	/// <summary>
	/// Handle to the Java-side ad object; it stays null off Android, which is why every use sits
	/// behind the same platform check.
	/// </summary>
	AndroidJavaObject jo;

	void Awake ()
	{
		if (Application.platform == RuntimePlatform.Android) {
			jo = new AndroidJavaObject ("com.teldelin.admobhover.admobhover");
		}
		if (Config.DEBUG) {
			Debug.Log ("initAdmob");
		}
	}
	
	public void reloadAd ()
	{
		if (Application.platform == RuntimePlatform.Android) {
			jo.Call ("reloadAd");
		}
		if (Config.DEBUG) {
			Debug.Log ("reloadAdmob");
		}
	}
	public void killAd ()
	{
		if (Application.platform == RuntimePlatform.Android) {
			jo.Call ("killAd");
		}
		if (Config.DEBUG) {
			Debug.Log ("killAd");
		}
	}
	public void showAd ()
	{
		if (Application.platform == RuntimePlatform.Android) {
			jo.Call ("showAd");
		}
		if (Config.DEBUG) {
			Debug.Log ("showAdmob");
		}

	}
	public void hideAd ()
	{
		if (Application.platform == RuntimePlatform.Android) {
			jo.Call ("hideAd");
			// Every hide is followed by a reload on the same object, so reloadAd's own debug log
			// appears before the hide log.
			reloadAd ();
		}
		if (Config.DEBUG) {
			Debug.Log ("hideAdmob");
		}

	}

	public void pauseAd ()
	{
		if (Application.platform == RuntimePlatform.Android) {
			jo.Call ("pauseAd");
		}
		if (Config.DEBUG) {
			Debug.Log ("pauseAdmob");
		}
	}
	
	public void resumeAd ()
	{
		if (Application.platform == RuntimePlatform.Android) {
			jo.Call ("resumeAd");
		}
		if (Config.DEBUG) {
			Debug.Log ("resumeAdmob");
		}
	}
	//-------------------------------------INTERSTITIEL-------------------------------------//
	#region interstitial
	public void initInterstitial ()
	{
		
		if (Application.platform == RuntimePlatform.Android) {
			jo.Call ("initInterstitial");
		}
		
		
		if (Config.DEBUG) {
			Debug.Log ("initInterstitial");
		}
	}
	
	public bool isInterstitielLoaded ()
	{
		// Starts false so that platforms without the Java object always report no interstitial
		// ready.
		bool re = false;
		if (Application.platform == RuntimePlatform.Android) {
			re = jo.Call<bool> ("isInterstitialLoaded");
		}
		if (Config.DEBUG) {
			Debug.Log ("isInterstitielLoaded - " + re);
		}
		return re;
	}


	public bool isAdMini ()
	{
		bool re = false;

		if (Application.platform == RuntimePlatform.Android) {
			re = jo.Call<bool> ("isAdMini");

		}
		if (Config.DEBUG) {
			Debug.Log ("isAdMini - " + re);
		}
		return re;
	}

	public void showInterstitial ()
	{
		
		if (Application.platform == RuntimePlatform.Android) {
			jo.Call ("showInterstitial");
		}
		if (Config.DEBUG) {
			Debug.Log ("showInterstitial");
		}
		
	}
	
	public void loadInterstitial ()
	{
		
		if (Application.platform == RuntimePlatform.Android) {
			jo.Call ("loadInterstitial");
		}
		if (Config.DEBUG) {
			Debug.Log ("loadInterstitial");
		}
		
	}
	#endregion
	//-------------------------------------FIN INTERSTITIEL-------------------------------------//
}
