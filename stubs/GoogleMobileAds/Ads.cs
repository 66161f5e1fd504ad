// Plain stand-in for the mobile ads plug-in (GoogleMobileAds.Api): there is no ad network. A load
// answers on a later frame of the engine, a shown ad is reported and its viewer closes on a later
// frame.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public enum AdPosition { Top }

	public class AdRequest
	{
		public class Builder
		{
			public Builder AddTestDevice(string deviceId) { return this; }

			public AdRequest Build() { return new AdRequest(); }
		}
	}

	/// <summary>What both kinds of ad share: the load and its answer.</summary>
	public class Ad
	{
		/// <summary>Set by tests only: every load fails.</summary>
		public static bool FailLoads;

		protected bool loaded;

		public event EventHandler<EventArgs> AdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

		public void LoadAd(AdRequest request)
		{
			Engine.Later(() => {
				if (FailLoads)
				{
					AdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "no fill" });
					return;
				}
				loaded = true;
				AdLoaded?.Invoke(this, EventArgs.Empty);
			});
		}
	}

	public class InterstitialAd : Ad
	{
		public event EventHandler<EventArgs> AdClosed;

		public InterstitialAd(string adUnitId)
		{
		}

		public bool IsLoaded() { return loaded; }

		public void Show()
		{
			Engine.Report("ad shown");
			Engine.Later(() => AdClosed?.Invoke(this, EventArgs.Empty));
		}

		public void Destroy() { loaded = false; }
	}

	public class BannerView : Ad
	{
		public event EventHandler<EventArgs> AdOpened;
		public event EventHandler<EventArgs> AdClosing;
		public event EventHandler<EventArgs> AdClosed;
		public event EventHandler<EventArgs> AdLeftApplication;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
		}
	}
}
