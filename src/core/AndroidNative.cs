/*
 * Bridges to a native Android plugin and shows an ad banner. Init builds the plugin, passes it the
 * current Unity activity, then loads and shows a bottom smart banner. Share does nothing until
 * Init has created the plugin. ShowBanner and HideBanner rely on the banner that Init creates.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;

namespace fentarix.flying.core
{
  public class AndroidNative : Singleton<AndroidNative>
	{
		private AndroidJavaObject plugin;
		private BannerView banner;

		public void Init()
		{
			plugin = new AndroidJavaObject("com.fentarix.rocket.RocketAndroid");

			using(AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
			{
				using(AndroidJavaObject jObj = jc.GetStatic<AndroidJavaObject> ("currentActivity"))
				{
					plugin.Call("Init", jObj);
					Debug.Log("Init");
				}
			}
			
			banner = new BannerView("AD_UNIT_ID_PLACEHOLDER", AdSize.SmartBanner, AdPosition.Bottom);
			AdRequest request = new AdRequest.Builder().Build();
			banner.LoadAd(request);
			banner.Show();
		}
		
		public void Share()
		{		
			if(plugin == null) return;
			Debug.Log("Share");
			plugin.Call("Share");
		}

		public void ShowBanner()
		{
			banner.Show();
		}

		public void HideBanner()
		{
			banner.Hide();
		}
		
	}
}
