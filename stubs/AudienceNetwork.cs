// Stand-in for Audience Network's Unity SDK (AudienceNetwork), an ad service that can't be had here: a
// plain replacement. LoadAd loads a plain ad for a placement id and fails for an empty one; the images
// are blank sprites that arrive a frame later; impressions and clicks are logged.
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace AudienceNetwork
{
	public delegate void FBNativeAdBridgeCallback();
	public delegate void FBNativeAdBridgeErrorCallback(string error);

	public class NativeAd
	{
		string placementId;
		bool disposed;
		public string Title, CallToAction, IconImageURL, CoverImageURL;
		public Sprite IconImage, CoverImage;
		public FBNativeAdBridgeCallback NativeAdDidLoad, NativeAdWillLogImpression, NativeAdDidClick;
		public FBNativeAdBridgeErrorCallback NativeAdDidFailWithError;

		public NativeAd(string placementId) { this.placementId = placementId; }
		public static implicit operator bool(NativeAd ad) { return ad != null && !ad.disposed; }

		public void RegisterGameObjectForImpression(GameObject gameObject, Button[] clickableViews, Camera camera)
		{
			foreach (Button b in clickableViews)
				b.onClick.AddListener(() => { Debug.Log("Native ad click: " + placementId); if (NativeAdDidClick != null) NativeAdDidClick(); });
		}
		public void LoadAd()
		{
			if (string.IsNullOrEmpty(placementId)) { NativeAdDidFailWithError("No fill: empty placement id"); return; }
			Title = "Ad for " + placementId;
			CallToAction = "Install";
			IconImageURL = "icon://" + placementId;
			CoverImageURL = "cover://" + placementId;
			NativeAdDidLoad();
		}
		public IEnumerator LoadIconImage(string url) { yield return null; IconImage = Blank(url); }
		public IEnumerator LoadCoverImage(string url) { yield return null; CoverImage = Blank(url); }
		static Sprite Blank(string url) { return Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), new Vector2(0, 0)); }
		public void ExternalLogImpression()
		{
			Debug.Log("Native ad impression: " + placementId);
			if (NativeAdWillLogImpression != null) NativeAdWillLogImpression();
		}
		public void Dispose() { disposed = true; }
	}

	public static class AdSettings
	{
		public static void AddTestDevice(string deviceIdHash) { }
	}
}
