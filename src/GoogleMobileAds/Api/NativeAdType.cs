/*
 * Native ad kinds; CustomTemplate, the only member, is zero.
 */
namespace GoogleMobileAds.Api {
	public enum NativeAdType {
		CustomTemplate = 0
	}
}
