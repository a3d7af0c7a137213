/*
 * Creates the AdMob interstitials at start. ShowInterstitial shows one only when the manager
 * reports one ready, and otherwise does nothing.
 */
using UnityEngine;

public class InterstitialHandler : MonoBehaviour
{
	private void Start()
	{
		AVAdMobManager.Instance.CreateAdMobInterstitials();
	}

	public void ShowInterstitial()
	{
		if (AVAdMobManager.Instance.IsAdMobInterstitialReady())
		{
			AVAdMobManager.Instance.ShowAbMobIntersitial();
		}
	}
}
