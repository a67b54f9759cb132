/*
 * Lists native ad kinds; CustomTemplate is the only member, equal to zero.
 */
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
	public enum NativeAdType
	{
		CustomTemplate
	}
}
