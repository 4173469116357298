/*
 * Sets up the ad networks when this scene loads and moves on to the next scene after six seconds.
 * Unless PlayerPrefs "ADSUNLOCK" is nonzero, Awake starts AdMob with a medium rectangle banner and
 * an interstitial request, and starts Unity Ads and Heyzap. Chartboost interstitials are cached at
 * five locations either way. The static SplAdmob flag makes Update request an AdMob interstitial
 * every frame until one is ready.
 */
using UnityEngine;
using admob;
using ChartboostSDK;
using Heyzap;

public class AdInitialization : MonoBehaviour {

	public static bool SplAdmob = false;

	void Awake () {

		// Reset to 1 because Invoke runs on scaled time, so a paused timeScale left by another
		// scene would stop the scene change.
		Time.timeScale = 1;
		SplAdmob = false;
		Invoke ("ShowNextLevel", 6f);

		//---------------*******All ADs*******----------------\\
		if (PlayerPrefs.GetInt ("ADSUNLOCK") == 0) {
			
			//---------------ADMOB + RESTART ADS---------------\\
			//1st Add Your Banner Id in ID section ANd then add inter Id
			admob.Admob.Instance().initAdmob("YOUR_ADMOB_BANNER_ID", "YOUR_ADMOB_INTERSTITIAL_ID");
			admob.Admob.Instance().loadInterstitial();
			admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle, admob.AdPosition.MIDDLE_LEFT, 0, "defaultBanner");
			//---------------Unity AD---------------\\
			UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
			//---------------Heyzap---------------\\
			HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
			HZInterstitialAd.Fetch();

		}
		
		//---------------ChartBoost---------------\\
		Chartboost.cacheInterstitial(CBLocation.MainMenu);
		Chartboost.cacheInterstitial(CBLocation.Pause);
		Chartboost.cacheInterstitial(CBLocation.LevelComplete);
		Chartboost.cacheInterstitial(CBLocation.GameOver);
		Chartboost.cacheInterstitial(CBLocation.HomeScreen);

	}


	void Update () {
		
		if (SplAdmob == false) {
			if (admob.Admob.Instance ().isInterstitialReady ()) {
				SplAdmob = true;
			} else {
				admob.Admob.Instance ().loadInterstitial ();
			}
		}

	}


	void ShowNextLevel()
	{
		Application.LoadLevel(Application.loadedLevel + 1);
	}

	/// <summary>
	/// Shows only a loaded interstitial, then requests the next one and sets SplAdmob so Update
	/// stops requesting.
	/// </summary>
	void ShowInterstitial () {
		if (admob.Admob.Instance().isInterstitialReady())
		{
			admob.Admob.Instance().showInterstitial();
			admob.Admob.Instance().loadInterstitial();
			SplAdmob = true;
		}
	}

}
