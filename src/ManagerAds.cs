/*
 * Starts several ad SDKs when the scene starts, then shows full-screen ads at game events, each
 * time from the first network whose ad is ready. Start sets the static Instance, keeps the object
 * alive across scene loads, loads a top smart banner and an AdMob interstitial, and initializes
 * the Heyzap, Unity Ads and StartApp SDKs. The interstitial and ROptions fields are created in
 * Start, so the public event methods depend on Start having run first. Each event method checks
 * the networks in its own order and ends with StartApp's showAd when none of the others is ready.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;
using Heyzap;
using System;

/// <summary>
/// Unity adds an FBInitializer to the same GameObject whenever this component is added.
/// </summary>
[RequireComponent(typeof(FBInitializer))]
public class ManagerAds : MonoBehaviour
{
    #region PublicMembers

    /// <summary>
    /// These IDs are read only in Start, so editing them afterwards changes nothing for this
    /// session.
    /// </summary>
    public string AdmobAppID;
    public string AdmobBannerID;
    public string AdmobInterstitialID;
    public string HeyzapID;
    public string UnityID;
    public string StartAppID;

    #endregion PublicMembers

    #region GetSet

    /// <summary>
    /// Assigned in Start, so it stays null until the first ManagerAds has started; any ManagerAds
    /// that later runs Start replaces it.
    /// </summary>
    public static ManagerAds Instance { get; set; }

    #endregion GetSet

    #region ProtectedMembers

    private BannerView bannerView;
    private InterstitialAd interstitial;
    /// <summary>
    /// Kept as a field because each branch that shows the AdMob interstitial builds a fresh request
    /// and reloads it.
    /// </summary>
    private AdRequest InterstitialRequest;
    /// <summary>
    /// Shared by every rewarded-video call in the event methods, so all of them report their result
    /// to RVAdCallbackhandler.
    /// </summary>
    private ShowOptions ROptions;
    /// <summary>
    /// Set to true once Update has tried to show the launch ad.
    /// </summary>
    private bool AdOnce;



    private void Start()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
        AdOnce = false;
        MobileAds.Initialize(AdmobAppID);
        this.bannerView = new BannerView(AdmobBannerID, AdSize.SmartBanner, AdPosition.Top);
        AdRequest request = new AdRequest.Builder().Build();
        this.bannerView.LoadAd(request);
        this.interstitial = new InterstitialAd(AdmobInterstitialID);
        InterstitialRequest = new AdRequest.Builder().Build();
        // Load the interstitial with the request.
        this.interstitial.LoadAd(InterstitialRequest);
        // The same Heyzap, Unity Ads and StartApp SDKs are later polled by Update and the event
        // methods.
        HeyzapAds.Start(HeyzapID, HeyzapAds.FLAG_NO_OPTIONS);
        Advertisement.Initialize(UnityID);
        this.ROptions = new ShowOptions { resultCallback = RVAdCallbackhandler };
        StartApp.StartAppWrapper.applicationId = StartAppID;
        StartApp.StartAppWrapper.init();
        StartApp.StartAppWrapper.loadAd();
    }

    private void Update()
    {
        // The final else branch also sets AdOnce, so the block runs on the first frame only. For
        // example, if no network is ready yet on that frame, StartApp's showAd is called and
        // nothing else is tried afterwards.
        if (!AdOnce)
        {
            if (HZInterstitialAd.IsAvailable())
            {
                HZInterstitialAd.Show();
                AdOnce = true;
            }
            else if (interstitial.IsLoaded())
            {
                interstitial.Show();
                // Reloading right after Show lets a later IsLoaded check succeed again.
                InterstitialRequest = new AdRequest.Builder().Build();
                interstitial.LoadAd(InterstitialRequest);
                AdOnce = true;
            }
            else if (Advertisement.IsReady())
            {
                Advertisement.Show();
                AdOnce = true;
            }
            else
            {
              
                StartApp.StartAppWrapper.showAd();
                AdOnce = true;
            }


        }

    }

    /// <summary>
    /// Order: Heyzap, then AdMob, then the default Unity Ads placement, then StartApp; the rewarded
    /// placement is not tried here.
    /// </summary>
    public void LevelSelection()
    {
        if (HZInterstitialAd.IsAvailable())
        {
            HZInterstitialAd.Show();

        }
        else if (interstitial.IsLoaded())
        {
            interstitial.Show();
            InterstitialRequest = new AdRequest.Builder().Build();
            interstitial.LoadAd(InterstitialRequest);

        }
        else if (Advertisement.IsReady())
        {
            Advertisement.Show();

        }
        else
        {
            StartApp.StartAppWrapper.showAd();
        }
    }
    /// <summary>
    /// Order: the rewarded Unity placement, then AdMob, Heyzap, the default Unity placement, then
    /// StartApp.
    /// </summary>
    public void Pause()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            Advertisement.Show("rewardedVideo", ROptions);


        }
        else if (interstitial.IsLoaded())
        {
            interstitial.Show();
            InterstitialRequest = new AdRequest.Builder().Build();
            interstitial.LoadAd(InterstitialRequest);
        }
        else if (HZInterstitialAd.IsAvailable())
        {
            HZInterstitialAd.Show();
        }
        else if (Advertisement.IsReady())
        {
            Advertisement.Show();

        }
        else
        {
                StartApp.StartAppWrapper.showAd();
        }

    }

    /// <summary>
    /// Order: Heyzap first, then the rewarded Unity placement, then AdMob, the default Unity
    /// placement and StartApp.
    /// </summary>
    public void LevelFailed()
    {
        if (HZInterstitialAd.IsAvailable())
        {
            HZInterstitialAd.Show();
        }
        else if(Advertisement.IsReady("rewardedVideo"))
        {
            Advertisement.Show("rewardedVideo", ROptions);

        }
       else if (interstitial.IsLoaded())
        {
            interstitial.Show();
            InterstitialRequest = new AdRequest.Builder().Build();
            interstitial.LoadAd(InterstitialRequest);
        }
        else if (Advertisement.IsReady())
        {
            Advertisement.Show();

        }
        
        else
        {
            StartApp.StartAppWrapper.showAd();
        }

    }

    /// <summary>
    /// Same order as Pause: the rewarded placement, then AdMob, Heyzap, the default Unity placement
    /// and StartApp.
    /// </summary>
    public void LevelComplete()
    {

        if (Advertisement.IsReady("rewardedVideo"))
        {
            Advertisement.Show("rewardedVideo", ROptions);


        }
        else if (interstitial.IsLoaded())
        {
            interstitial.Show();
            InterstitialRequest = new AdRequest.Builder().Build();
            interstitial.LoadAd(InterstitialRequest);
        }
        else if (HZInterstitialAd.IsAvailable())
        {
            HZInterstitialAd.Show();
        }
        else if (Advertisement.IsReady())
        {
            Advertisement.Show();

        }
        else
        {
            StartApp.StartAppWrapper.showAd();
        }

    }

    /// <summary>
    /// Order: the rewarded placement, then Heyzap, AdMob, the default Unity placement and StartApp.
    /// </summary>
    public void LevelExit()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            Advertisement.Show("rewardedVideo", ROptions);


        }
        else if (HZInterstitialAd.IsAvailable())
        {
            HZInterstitialAd.Show();

        }
        else if (interstitial.IsLoaded())
        {
            interstitial.Show();
            InterstitialRequest = new AdRequest.Builder().Build();
            interstitial.LoadAd(InterstitialRequest);
        }
        else if (Advertisement.IsReady())
        {
            Advertisement.Show();

        }
        else
        {
            StartApp.StartAppWrapper.showAd();
        }

    }

    /// <summary>
    /// Unlike the event methods, this has no fallback: if the rewarded placement isn't ready,
    /// nothing is shown.
    /// </summary>
    public void ShowRewardedVideo()
    {
        string zone = "rewardedVideo";
        if (String.Equals(zone, string.Empty))
            zone = null;
        // Builds its own ShowOptions here instead of reusing ROptions, with the same callback.
        var options = new ShowOptions();
        options.resultCallback = RVAdCallbackhandler;



        if (Advertisement.IsReady(zone))
        {
            Advertisement.Show(zone, options);
        }


    }

    /// <summary>
    /// Receives the outcome of every rewarded show; each case only breaks, so no result changes any
    /// state.
    /// </summary>
    void RVAdCallbackhandler(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                break;
            case ShowResult.Skipped:
                break;
            case ShowResult.Failed:
                break;
        }
    }

    #endregion ProtectedMembers
}
