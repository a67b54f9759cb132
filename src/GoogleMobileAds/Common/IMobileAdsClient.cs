using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Common
{
	/// <summary>
	/// The only contract here: Initialize, taking the app id.
	/// </summary>
	public interface IMobileAdsClient
	{
		// Initializes the mobile ads client.
		void Initialize (string appId);
	}
}
