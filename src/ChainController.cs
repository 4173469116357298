/*
 * Reacts to a broken joint at most once per scene, gated by the static isEntered and by
 * AppController.isFinished. It sets GamePlayController.GameOver and places two "blast" prefabs
 * from Resources at the fire1 and fire2 objects found in Start. The ad coroutine counts failures
 * in the static adCount and tries ad networks in a fixed fallback order.
 */
#region

using System.Collections;
using admob;
using Heyzap;
using UnityEngine;
using UnityEngine.Advertisements;

#endregion

/// <summary>
/// Ends the run when a joint on this object breaks. It spawns two blasts and shows the sound and
/// retry objects at once, then the failure panel and, unless ad removal is unlocked, an ad after
/// delays.
/// </summary>
public class ChainController : MonoBehaviour
{
    public GameObject lvlFailed;
    public GameObject failSound;
    public GameObject tryAgain;
    public static bool isEntered = false;
    /// <summary>
    /// Start does not reset this, so the count carries across scene reloads.
    /// </summary>
    public static int adCount;
    private GameObject fire1, fire2;
    private GameObject clonefire1, clonefire2;
    // Use this for initialization
    private void Start()
    {
        // These objects are looked up by name once; both must exist when the scene starts for the
        // blasts to be placed.
        fire1 = GameObject.Find("fire1");
        fire2 = GameObject.Find("fire2");
        isEntered = false;
    }

    // Update is called once per frame
    private void Update()
    {
    }

    private void OnJointBreak(float breakForce)
    {
        if (!isEntered && !AppController.isFinished)
        {
            GamePlayController.GameOver = true;

            clonefire1 = Instantiate(Resources.Load("blast")) as GameObject;
            clonefire1.transform.position = fire1.transform.position;
            clonefire1.transform.rotation = fire1.transform.rotation;

            clonefire2 = Instantiate(Resources.Load("blast")) as GameObject;
            clonefire2.transform.position = fire2.transform.position;
            clonefire2.transform.rotation = fire2.transform.rotation;
            // Both coroutines start together, so the ad attempt at 1.2 s comes just before the
            // failure panel at 1.38 s.
            StartCoroutine(GameOver());
            StartCoroutine(showAd());
            failSound.SetActive(true);
            tryAgain.SetActive(true);

            // Set only after the effects are spawned, so any later joint break in the same scene
            // does nothing.
            isEntered = true;
        }
    }

    private IEnumerator GameOver()
    {
        yield return new WaitForSeconds(1.38f);

        lvlFailed.SetActive(true);
    }

    private IEnumerator showAd()
    {
        yield return new WaitForSeconds(1.2f);
        // ADSUNLOCK is read here, not only at the splash, as ad removal may be bought since then.
        if (PlayerPrefs.GetInt("ADSUNLOCK") != 0)
        {
            yield break;
        }
        // Failures 1 to 3 try Heyzap first and later ones skip it; at 6 the counter resets to 0
        // but still uses the second chain, so the next failure counts as 1.
        adCount++;
        if (adCount < 4)
        {

            if (HZInterstitialAd.IsAvailable())
            {
                HZInterstitialAd.Fetch();
                HZInterstitialAd.Show();
            }

            else if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }

            else if (Admob.Instance().isInterstitialReady())
            {
                Admob.Instance().showInterstitial();
                // Loading right after showing prepares the next AdMob interstitial.
                Admob.Instance().loadInterstitial();
            }

            else if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.GameOver))
            {
                ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.GameOver);
            }
            else
            {
                // When no network is ready, nothing is shown this time; Chartboost only caches an
                // ad for a later failure.
                ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.GameOver);
            }
			// The medium banner is requested after every interstitial attempt, whichever network
			// was used.
			Admob.Instance().showBannerRelative(AdSize.MediumRectangle, AdPosition.MIDDLE_LEFT, 0, "defaultBanner");
        }
        else if (adCount >= 4)
        {
            if (adCount >= 6)
            {
                adCount = 0;
            }
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }

            else if (Admob.Instance().isInterstitialReady())
            {
                Admob.Instance().showInterstitial();
                Admob.Instance().loadInterstitial();
            }

            else if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.GameOver))
            {
                ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.GameOver);
            }
            else
            {
                ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.GameOver);
            }
			Admob.Instance().showBannerRelative(AdSize.MediumRectangle, AdPosition.MIDDLE_LEFT, 0, "defaultBanner");
        }
    }
}
