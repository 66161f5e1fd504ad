using UnityEngine;
using GoogleMobileAds.Api;

public class GoogleAddsScript : MonoBehaviour
{
	private BannerView bannerView;
	private InterstitialAd interstitial;
	public bool addLoaded;

	void Start()
	{
		// Without an interstitial from StartLoading, or before it has loaded, this goes straight back
		// to the main menu.
		if (interstitial != null && interstitial.IsLoaded()) 
		{
			interstitial.Show();
		}
		else
			Application.LoadLevel ("MainMenu");
	}

	public void StartLoading()
	{
		// The request is made before the flag is reset, so a load callback arriving later still
		// sets addLoaded to true.
		this.RequestInterstitial ();
		addLoaded = false;
	}

	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			// Releases the native ad, if one was requested, before leaving the scene, since Unity
			// destroys this script but not the ad object.
			if (interstitial != null)
				interstitial.Destroy ();
			Application.LoadLevel ("MainMenu");
		}
	}

	private void RequestBanner()
	{
		string adUnitId = "INSERT_ANDROID_BANNER_AD_UNIT_ID_HERE";
		// Create a smart banner at the top of the screen.
		bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);
		// Register for ad events.
		bannerView.AdLoaded += HandleAdLoaded;
		bannerView.AdFailedToLoad += HandleAdFailedToLoad;
		bannerView.AdOpened += HandleAdOpened;
		bannerView.AdClosing += HandleAdClosing;
		bannerView.AdClosed += HandleAdClosed;
		bannerView.AdLeftApplication += HandleAdLeftApplication;
		// Load a banner ad.
		bannerView.LoadAd(this.createAdRequest());
	}

	private void RequestInterstitial()
	{
		string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
		// Create an interstitial.
		interstitial = new InterstitialAd(adUnitId);
		// Register for ad events.
		interstitial.AdLoaded += HandleInterstitialLoaded;
		interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitial.AdClosed += HandleInterstitialClosed;
		// Load an interstitial ad.
		interstitial.LoadAd(this.createAdRequest());
	}

	// Returns an ad request for the test devices.
	private AdRequest createAdRequest()
	{
		// Every request registers test devices, so devices listed here get test ads instead of
		// live ones.
		return new AdRequest.Builder()
			.AddTestDevice("SIMULATOR")
			.AddTestDevice("YOUR_TEST_DEVICE_ID")
			.Build();
	}

	public void ShowInterstitial()
	{
		if (interstitial != null && interstitial.IsLoaded()) 
		{
			interstitial.Show();
		}
		else
		{
		}
	}

	#region Banner callback handlers

	public void HandleAdLoaded(object sender, System.EventArgs args)
	{
	}

	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
	}

	public void HandleAdOpened(object sender, System.EventArgs args)
	{
	}

	void HandleAdClosing(object sender, System.EventArgs args)
	{
	}

	public void HandleAdClosed(object sender, System.EventArgs args)
	{
	}

	public void HandleAdLeftApplication(object sender, System.EventArgs args)
	{
	}

	#endregion



	#region Interstitial callback handlers

	public void HandleInterstitialLoaded(object sender, System.EventArgs args)
	{
		// The load callback rechecks IsLoaded so addLoaded only turns true when Show would
		// succeed.
		if (interstitial.IsLoaded()) 
		{
			addLoaded = true;
		}
		else
		{
		}
	}

	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		// A failed load sends the player straight to the main menu instead of leaving them waiting
		// on an ad that will never appear.
		Application.LoadLevel ("MainMenu");
	}

	public void HandleInterstitialOpened(object sender, System.EventArgs args)
	{
	}

	void HandleInterstitialClosing(object sender, System.EventArgs args)
	{
	}

	public void HandleInterstitialClosed(object sender, System.EventArgs args)
	{
		// Destroy comes before the scene change so each shown interstitial is released once and a
		// fresh one is requested next time.
		interstitial.Destroy ();
		Application.LoadLevel ("MainMenu");
	}

	public void HandleInterstitialLeftApplication(object sender, System.EventArgs args)
	{
	}

	#endregion
}
