using UnityEngine;
using GoogleMobileAds.Api;



public class Banercillo : MonoBehaviour
{

    // Use this for initialization
    void Start() {
      showBannerAd();
    }
    /// <summary>
    /// Called once from Start. The banner is held only in a local, so this script cannot hide or
    /// destroy it later.
    /// </summary>
    void showBannerAd()
    {
        string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";

        AdRequest request = new AdRequest.Builder().Build();

        // Create a smart banner at the top of the screen
        BannerView bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);

        // Load the banner with the request.
        bannerView.LoadAd(request);

    }

    // Update is called once per frame
    void Update () {
	
	}
}
