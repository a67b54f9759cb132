using System;
using System.Collections.Generic;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Keys returned by GetAvailableAssetNames are the keys to pass to GetImageByteArray and
    /// GetText. Images come back as raw bytes, not textures.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
		// Returns custom native ad format id.
		string GetTemplateId();

		// Gets the requested image asset.
		byte[] GetImageByteArray(string key);

		// Returns a list of image and string keys from CNA ad's asset dictionary.
		List<string> GetAvailableAssetNames();

		// Gets the requested string asset.
		string GetText(String key);

		// Calls performClick method of google CNA ad on the underlying android object.
		void PerformClick(string assetName);

		// Informs android object that CNA ad is showing the asset and records impression.
		void RecordImpression();
    }
}
