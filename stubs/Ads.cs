// Stand-in for the mobile ads service: no ad is fetched or shown; each load succeeds and the events are raised.
using UnityEngine;
#pragma warning disable CS0067 // events that only a real service raises

namespace GoogleMobileAds.Api
{
	public enum AdSize { SmartBanner }
	public enum AdPosition { Top }

	public class AdRequest
	{
		public class Builder { public AdRequest Build() => new(); }
	}

	public class AdFailedToLoadEventArgs : EventArgs { public string Message; }

	public class Ad
	{
		bool loaded;
		public event EventHandler AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		public void LoadAd(AdRequest request)
		{
			loaded = true;
			AdLoaded?.Invoke(this, EventArgs.Empty);
		}
		public bool IsLoaded() => loaded;
		/// <summary>
		/// Opened, closing and closed are all raised at once here, while a real interstitial closes
		/// only when the user dismisses it.
		/// </summary>
		public void Show()
		{
			AdOpened?.Invoke(this, EventArgs.Empty);
			AdClosing?.Invoke(this, EventArgs.Empty);
			AdClosed?.Invoke(this, EventArgs.Empty);
		}
		public void Destroy() => Debug.Log(GetType().Name + " destroyed");
	}

	public class BannerView : Ad
	{
		public BannerView(string adUnitId, AdSize size, AdPosition position) => Debug.Log($"BannerView {size} at {position}");
	}

	public class InterstitialAd : Ad
	{
		public InterstitialAd(string adUnitId) { }
	}
}
