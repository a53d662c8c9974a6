/*
 * Access to a loaded custom native template ad: its id, its asset names, text and image bytes
 * looked up by key, and click and impression reporting.
 */
using System.Collections.Generic;

namespace GoogleMobileAds.Common {
	internal interface ICustomNativeTemplateClient {
		string GetTemplateId ();

		byte[] GetImageByteArray (string key);

		List<string> GetAvailableAssetNames ();

		string GetText (string key);

		void PerformClick (string assetName);

		void RecordImpression ();
	}
}
