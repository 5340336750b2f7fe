/*
 * Loads one smart banner at the top of the screen and one interstitial when the object starts, and
 * destroys both when it is destroyed. Both use the same kind of empty request built by
 * createAdRequest. The handlers only log ad events, except for the interstitial's loaded event,
 * which shows it at once. As a result, the interstitial appears as soon as loading finishes rather
 * than at a chosen moment.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class GoogleMobileAdsScript : MonoBehaviour
{
	private BannerView bannerView;
	private InterstitialAd interstitial;
	
	private void Start ()
	{
		RequestBanner ();
		RequestInterstitial ();
	}
	
	void OnDestroy ()
	{
		bannerView.Destroy ();
		interstitial.Destroy ();
	}
	
	void OnGUI() {

	}
	
	private void RequestBanner ()
	{
		string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/BANNER_AD_UNIT_ID";
		
		// Create a smart banner at the top of the screen.
		bannerView = new BannerView (adUnitId, AdSize.SmartBanner, AdPosition.Top);
		
		// Register for ad events.
		bannerView.AdLoaded += HandleAdLoaded;
		bannerView.AdFailedToLoad += HandleAdFailedToLoad;
		bannerView.AdOpened += HandleAdOpened;
		bannerView.AdClosing += HandleAdClosing;
		bannerView.AdClosed += HandleAdClosed;
		bannerView.AdLeftApplication += HandleAdLeftApplication;
		// LoadAd comes after every handler is attached, so events from this load reach them.
		bannerView.LoadAd (createAdRequest ());
	}
	
	private void RequestInterstitial() {
		Debug.Log ("RequestInterstitial");
		string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_AD_UNIT_ID";
		
		// Create an interstitial.
		interstitial = new InterstitialAd(adUnitId);
		
		// Register for ad events.
		interstitial.AdLoaded += HandleInterstitialLoaded;
		interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitial.AdOpened += HandleInterstitialOpened;
		interstitial.AdClosing += HandleInterstitialClosing;
		interstitial.AdClosed += HandleInterstitialClosed;
		interstitial.AdLeftApplication += HandleInterstitialLeftApplication;
		
		interstitial.LoadAd (createAdRequest ());
	}
	
	private AdRequest createAdRequest ()
	{
		// A request with no targeting options; the banner and the interstitial each get a new one.
		return new AdRequest.Builder ().Build ();
	}
	
	private void ShowInterstitial ()
	{
		Debug.Log ("ShowInterstitial");
		// Show is called only when IsLoaded reports true; otherwise the call just logs and no
		// retry is scheduled.
		if (interstitial.IsLoaded ()) {
			interstitial.Show ();
		} else {
			print ("Interstitial is not ready yet.");
		}
	}
	
	// Banner ad events
	public void HandleAdLoaded (object sender, System.EventArgs args)
	{
		print ("HandleAdLoaded event received.");
	}
	
	public void HandleAdFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
		// The failure is only logged; the banner is not requested again.
		print ("HandleFailedToReceiveAd event received with message: " + args.Message);
	}
	
	public void HandleAdOpened (object sender, System.EventArgs args)
	{
		print ("HandleAdOpened event received");
	}
	
	void HandleAdClosing (object sender, System.EventArgs args)
	{
		print ("HandleAdClosing event received");
	}
	
	public void HandleAdClosed (object sender, System.EventArgs args)
	{
		print ("HandleAdClosed event received");
	}
	
	public void HandleAdLeftApplication (object sender, System.EventArgs args)
	{
		print ("HandleAdLeftApplication event received");
	}
	
	
	// Interstitial Ad
	public void HandleInterstitialLoaded (object sender, System.EventArgs args)
	{
		print ("HandleInterstitialLoaded event received.");
		// Showing from the loaded handler displays the interstitial as soon as it arrives, and
		// since this private method has no other caller, the IsLoaded check should pass.
		ShowInterstitial ();
	}
	
	public void HandleInterstitialFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
		// A failed interstitial is not requested again, because RequestInterstitial runs only from
		// Start.
		print ("HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}
	
	public void HandleInterstitialOpened (object sender, System.EventArgs args)
	{
		print ("HandleInterstitialOpened event received");
	}
	
	void HandleInterstitialClosing (object sender, System.EventArgs args)
	{
		print ("HandleInterstitialClosing event received");
	}
	
	public void HandleInterstitialClosed (object sender, System.EventArgs args)
	{
		// Closing does not request another interstitial, so at most one is shown per object.
		print ("HandleInterstitialClosed event received");
	}
	
	public void HandleInterstitialLeftApplication (object sender, System.EventArgs args)
	{
		print ("HandleInterstitialLeftApplication event received");
	}
}
