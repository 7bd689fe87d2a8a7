// Stand-in for the ad service's API (GoogleMobileAds.Api): no network and no ads. A requested ad is
// marked loaded at once; showing it opens and closes it, and it is then no longer loaded.
using System;

namespace GoogleMobileAds.Api {
	public enum Gender { Unknown, Male, Female }
	public enum AdPosition { Top, Bottom }

	public class AdSize {
		public static readonly AdSize Banner = new AdSize();
	}

	public class AdFailedToLoadEventArgs : EventArgs {
		public string Message;
	}

	public class AdRequest {
		public const string TestDeviceSimulator = "SIMULATOR";
		public class Builder {
			public Builder AddTestDevice(string deviceId) { return this; }
			public Builder AddKeyword(string keyword) { return this; }
			public Builder SetGender(Gender gender) { return this; }
			public Builder SetBirthday(DateTime birthday) { return this; }
			public Builder TagForChildDirectedTreatment(bool tag) { return this; }
			public Builder AddExtra(string key, string value) { return this; }
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class Ad {
		public readonly string adUnitId;
		protected bool loaded;
		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		public Ad(string adUnitId) { this.adUnitId = adUnitId; }
		public void LoadAd(AdRequest request) {
			loaded = true;
			if (AdLoaded != null) AdLoaded(this, EventArgs.Empty);
		}
		protected void OpenAndClose() {
			if (AdOpened != null) AdOpened(this, EventArgs.Empty);
			if (AdClosed != null) AdClosed(this, EventArgs.Empty);
		}
	}

	public class BannerView : Ad {
		public BannerView(string adUnitId, AdSize size, AdPosition position) : base(adUnitId) {}
	}

	public class InterstitialAd : Ad {
		public InterstitialAd(string adUnitId) : base(adUnitId) {}
		public bool IsLoaded() { return loaded; }
		public void Show() {
			loaded = false;
			OpenAndClose();
		}
	}
}
