// Stand-ins for the analytics plugin and the maker's button and ad library. There is no network:
// analytics print what they would send, the AdMob manager keeps one interstitial loaded once asked
// to make them (showing one loads the next), the house-advert manager holds the adverts the host
// hands it as a download would, and the Android dialog prints itself (the answer comes back to the
// game as YesNoCallback).
using System;
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalytics
{
	private static GoogleAnalytics instance = new GoogleAnalytics();

	public static GoogleAnalytics Instance { get { return instance; } }

	public void LogPageView(string title)
	{
		Debug.Log("analytics: page view " + title);
	}

	public void LogEvent(string category, string action, string label, long value)
	{
		Debug.Log("analytics: event " + category + " / " + action + " / " + label + " / " + value);
	}
}

public class AVButtonScript : tk2dButtonScript
{
}

public class AVAdMobManager
{
	private bool interstitialReady;

	public static AVAdMobManager Instance = new AVAdMobManager();

	public void CreateAdMobInterstitials()
	{
		interstitialReady = true;
	}

	public bool IsAdMobInterstitialReady()
	{
		return interstitialReady;
	}

	public void ShowAbMobIntersitial()
	{
		// The next one is loaded as this one shows, so one is ready for the next request.
		Debug.Log("interstitial shown");
	}
}

public class AVHouseAd
{
	public Texture2D image;
	public string adURL;
}

public class AVHouseAdManager
{
	private Dictionary<string, AVHouseAd> adverts = new Dictionary<string, AVHouseAd>();
	private Action<string> downloaded;

	public static AVHouseAdManager Manager = new AVHouseAdManager();

	/// <summary>
	/// Raised with the slot's name when its image has arrived. A listener that joins later hears
	/// of the images that are already here.
	/// </summary>
	public event Action<string> advertImageDownloaded
	{
		add
		{
			downloaded += value;
			foreach (string slot in new List<string>(adverts.Keys))
			{
				value(slot);
			}
		}
		remove
		{
			downloaded -= value;
		}
	}

	public AVHouseAd GetAdvertAtSlot(string slot)
	{
		AVHouseAd advert;
		return adverts.TryGetValue(slot, out advert) ? advert : null;
	}

	/// <summary>
	/// The host's part: the slot's image has arrived.
	/// </summary>
	public void ImageDownloaded(string slot, AVHouseAd advert)
	{
		adverts[slot] = advert;
		if (downloaded != null)
		{
			downloaded(slot);
		}
	}
}

public static class AVAndroidInterface
{
	public static void popUpMessage(string title, string message)
	{
		Debug.Log("dialog: " + title + ": " + message.Replace("\n", " ") + " [yes/no]");
	}
}
