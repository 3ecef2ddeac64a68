/*
 * Shows Heyzap ads: Start starts the SDK, an ad is picked at random after a set delay, and
 * releasing the back key shows an ad and then quits.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using Heyzap;

public class AdsMode : MonoBehaviour
{
    [SerializeField] int timeShowAds;
    void Start()
    {
         HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID",HeyzapAds.FLAG_NO_OPTIONS);
       

    }
    void Awake()
    {
        StartCoroutine(ShowADS(timeShowAds));
    }

    IEnumerator  ShowADS(int _timeShowAds)
    {
      
        // The coin flip happens before the wait and gives an even split between an interstitial
        // and a video ad.
        float rad = UnityEngine.Random.value;

        yield return new WaitForSeconds(_timeShowAds);
        
        if (rad < 0.5){
            ShowIntertitial();
        }
        else{
            ShowVideo();
        }
    }

    

    public void  ADS()
    {
        StartCoroutine(ShowADS(0));
    }  
    public void Update()
    {
        // Quit the application
        if (Input.GetKeyUp(KeyCode.Escape))
        {         
            // When the SDK reports that it handled the back press, the game neither shows another
            // ad nor quits.
            if (HeyzapAds.OnBackPressed()){
                return;
            }
            StartCoroutine(ShowADS(0));  
            // Quitting waits one second after the ad request starts.
            StartCoroutine(QuitGame());     
           
        }
    }

    IEnumerator QuitGame () {
     yield return new WaitForSeconds(1);
     Application.Quit();
    }
    
    public void ShowIntertitial()
    {
        HZInterstitialAd.Fetch();
        HZInterstitialAd.Show();
    }

    public void ShowVideo()
    {
        HZVideoAd.Fetch();
        // A video is shown only if one is ready straight after the fetch; otherwise nothing
        // appears.
        if(HZVideoAd.IsAvailable()){
            HZVideoAd.Show();
        }          
    }

    public void ShowBanner()
    {
       HZBannerShowOptions  Options_banner = new HZBannerShowOptions();   
       Options_banner.Position = HZBannerShowOptions.POSITION_TOP;   
       HZBannerAd.ShowWithOptions(Options_banner);     
    }

    public void ShowMediation()
    {
        HeyzapAds.ShowMediationTestSuite();
    }
}
