// Stand-in for the Google Mobile Ads plugin, which these machines lack: a banner that prints what it is asked
// to do and shows no ad.
using System;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public enum AdPosition
	{
		Bottom
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class BannerView
	{
		private string adUnitId;
		private AdPosition position;

		public BannerView(string adUnitId, AdSize size, AdPosition position)
		{
			this.adUnitId = adUnitId;
			this.position = position;
		}

		public void LoadAd(AdRequest request)
		{
			Console.WriteLine($"banner {adUnitId}: loaded");
		}

		public void Show()
		{
			Console.WriteLine($"banner {adUnitId}: shows at the {position.ToString().ToLower()}");
		}

		public void Hide()
		{
			Console.WriteLine($"banner {adUnitId}: hidden");
		}
	}
}
