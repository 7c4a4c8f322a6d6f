// Stand-in for the Google Mobile Ads banner: no ad network here, so it prints the banner's state.
using System;

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top, Bottom }

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class BannerView
	{
		readonly string unitId;
		readonly AdPosition position;

		public BannerView(string adUnitId, AdSize size, AdPosition position)
		{
			unitId = adUnitId;
			this.position = position;
		}

		public void LoadAd(AdRequest request) { Console.WriteLine("ad: banner " + unitId + " shown at " + position); }
		public void Hide() { Console.WriteLine("ad: banner hidden"); }
		public void Destroy() { Console.WriteLine("ad: banner destroyed"); }
	}
}
