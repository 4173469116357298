/*
 * Public methods that each show an ad from one network; each show is skipped while PlayerPrefs
 * "ADSUNLOCK" is nonzero, except the three AdMob native banners.
 */
using UnityEngine;
using admob;
using ChartboostSDK;

public class AdsScript : MonoBehaviour {

	void Start () {
		
		Time.timeScale = 1;

	}

	public void AdmobInter(){
		if (PlayerPrefs.GetInt ("ADSUNLOCK") == 0) {
			// Shows without checking isInterstitialReady, then requests a new interstitial for the
			// next call.
			admob.Admob.Instance().showInterstitial();
			admob.Admob.Instance().loadInterstitial();
		}
		admob.Admob.Instance ().showNativeBannerRelative (new admob.AdSize (280, 80), admob.AdPosition.TOP_RIGHT, 0, "YOUR_ADMOB_NATIVE_ID_1","Native1");
		admob.Admob.Instance ().showNativeBannerRelative (new admob.AdSize (280, 250), admob.AdPosition.BOTTOM_RIGHT, 0, "YOUR_ADMOB_NATIVE_ID_2","Native2");
		admob.Admob.Instance ().showNativeBannerRelative (new admob.AdSize (280, 250), admob.AdPosition.BOTTOM_LEFT, 0, "YOUR_ADMOB_NATIVE_ID_3","Native3");
	} 
	public void Unity(){
		if (PlayerPrefs.GetInt ("ADSUNLOCK") == 0) {
			UnityEngine.Advertisements.Advertisement.Show ();
		}
	}
	public void Heyzap(){
		if (PlayerPrefs.GetInt ("ADSUNLOCK") == 0) {
			// global:: is needed because the enclosing method named Heyzap hides the namespace.
			global::Heyzap.HZInterstitialAd.Show ();
		}
	}

}
