using GoogleMobileAds.Api;
using UnityEngine.SocialPlatforms;
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.UI;

using System;


public class googlemanager : MonoBehaviour
{


    BannerView bannerView;
    InterstitialAd interstitial;
    RewardBasedVideoAd rewardBasedVideo;
    private static googlemanager _instance;
    bool rewarded;
    public int adcount = 0;
    public static string leaderboardID = "YOUR_LEADERBOARD_ID";
    public string Appid, bannerid, rewardid, instestialid;
    void Start()
    {
       
        DontDestroyOnLoad(this.gameObject);
        adcount = 0;
        if (!_instance) _instance = this;
        else { Destroy(this.gameObject); return; }

        initalizeAds();
        if (!Social.localUser.authenticated)
        {
            PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
               .Build();
            PlayGamesPlatform.InitializeInstance(config);
            // recommended for debugging:
            PlayGamesPlatform.DebugLogEnabled = true;
            // Activate the Google Play Games platform
            PlayGamesPlatform.Activate();
            // authenticate user:
            Login();


        }

    }

    // Update is called once per frame
    void Update()
    {
    }
    void initalizeAds()
    {
#if UNITY_ANDROID
        string appId = Appid;

#elif UNITY_IPHONE
		   string appId = Appid;
#else
   
        string appId = Appid;
#endif

        // Initialize the Google Mobile Ads SDK.
        MobileAds.Initialize(appId);
        if (!ZPlayerPrefs.HasKey("noads") || ZPlayerPrefs.GetInt("noads") != 1)
        {
            RequestBanner();
        }

        RequestInterstitial();

        this.rewardBasedVideo = RewardBasedVideoAd.Instance;
        RequestRewardedVideo();
    }

    private void RequestBanner()
    {
        #if UNITY_EDITOR
        string adUnitId = bannerid;
        #elif UNITY_ANDROID
        string adUnitId = bannerid;
        #elif UNITY_IPHONE
        string adUnitId = bannerid;
        #else
        string adUnitId = bannerid;
        #endif

     

        // Create a 320x50 banner at the bottom of the screen.
        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
       

        // Load a banner ad.
        AdRequest request = new AdRequest.Builder().Build();
     

            bannerView.LoadAd(request);

    }
  
    private void RequestInterstitial()
    {
        #if UNITY_EDITOR
        string adUnitId = instestialid;
        #elif UNITY_ANDROID
        string adUnitId = instestialid;
        #elif UNITY_IPHONE
        string adUnitId = instestialid;
        #else
        string adUnitId = instestialid;
        #endif

        // Initialize an InterstitialAd.
        this.interstitial = new InterstitialAd(adUnitId);
       
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the interstitial with the request.
        interstitial.OnAdClosed += HandleOnAdClosed;
        this.interstitial.LoadAd(request);
    }

    private void HandleOnAdClosed(object sender, System.EventArgs e)
    {
        RequestInterstitial();
    }

  
    public void show_instestial()
    {
        if (this.interstitial.IsLoaded())
        {
            this.interstitial.Show();
        }
    }

    private void RequestRewardedVideo()
    {
        #if UNITY_EDITOR
        string adUnitId = rewardid;
        #elif UNITY_ANDROID
        string adUnitId = rewardid;
        #elif UNITY_IPHONE
        string adUnitId = rewardid;
        #else
        string adUnitId = rewardid;
        #endif
        AdRequest request = new AdRequest.Builder().Build();
        rewardBasedVideo.LoadAd(request, adUnitId);

        this.rewardBasedVideo.OnAdRewarded -= HandleRewardBasedVideoRewarded;
        this.rewardBasedVideo.OnAdClosed -= HandleRewardBasedVideoClosed;
        this.rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        this.rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
    }
    void HandleRewardBasedVideoClosed(object sender, System.EventArgs e)
    {
        if (rewarded)
        {
            FindObjectOfType<GameManager>().continuegame();
            rewarded = false;
        }
        else
        {
            FindObjectOfType<UIController>().skipVideoaAd();
        }
        RequestRewardedVideo();
    }

    void HandleRewardBasedVideoRewarded(object sender, GoogleMobileAds.Api.Reward e)
    {
        rewarded = true;

    }
    public bool isVideoAdLoaded()
    {
        return this.rewardBasedVideo.IsLoaded();
    }
    public void showVidAd()
    {
        adcount++;

        if (this.rewardBasedVideo.IsLoaded())
        {
            this.rewardBasedVideo.Show();
        }
    }
    public bool canshowads()
    {
        Debug.Log("ads count" + adcount);
        if(adcount>2 && this.rewardBasedVideo.IsLoaded()==false)
        {
            adcount = 0;
            Debug.Log("cannot show ads is");

            if (!ZPlayerPrefs.HasKey("noads") || ZPlayerPrefs.GetInt("noads") != 1)
            {

                show_instestial();
            }
          
            return false;
        }
        Debug.Log("can show ads is");

        return true;
    }
 
 
 
    public void Login()
    {
        Social.localUser.Authenticate((bool success) => {
            if (success)
            {
                Debug.Log("Login success");
            }
            else
            {
                Debug.Log("Login failed");
            }
        });
    }
    // Update your score on the leaderboard
    public void ReportScore(int score)
    {
        if (Social.localUser.authenticated)
        {
            Social.ReportScore(score, leaderboardID, (bool success) => {
                // handle success or failure
                if (success)
                {
                    Debug.Log("Update Score Success");
                }
                else
                {
                    Debug.Log("Update Score Fail");
                }
            });
        }
    }

  
    // Show Leader Board UI
    public void ShowLeaderboard()
    {
        if (Social.localUser.authenticated)
        {
            PlayGamesPlatform.Instance.ShowLeaderboardUI(leaderboardID);
        }

    }
    public void ShowAchievementUI()
    {
        if (Social.localUser.authenticated)
        {
            PlayGamesPlatform.Instance.ShowAchievementsUI();
        }
    }
    public void unlockAchievement(string id)
    {
        if (PlayGamesPlatform.Instance != null)
           {  if (PlayGamesPlatform.Instance.GetAchievement(id)?.IsUnlocked == false){

            PlayGamesPlatform.Instance.UnlockAchievement(id, null);
            FindObjectOfType<GameManager>().UpdateCoins(5);
            }
        }
    }
    public void incrementachievement(string id)
    {
        PlayGamesPlatform.Instance.IncrementAchievement(id, 1, incrementcallback);
    }

    void incrementcallback(bool obj)
    {
    }
}
