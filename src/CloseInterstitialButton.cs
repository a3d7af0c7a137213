/*
 * Hides the given ad on release. The fade layer is shown while this button is enabled and hidden
 * when it is disabled.
 */
using UnityEngine;

public class CloseInterstitialButton : AVButtonScript
{
	public DynamicAds IntersitialAd;

	public GameObject FadeLayer;

	public override void MouseUp()
	{
		IntersitialAd.Hide();
	}

	private void OnEnable()
	{
		FadeLayer.SetActive(true);
	}

	private void OnDisable()
	{
		FadeLayer.SetActive(false);
	}
}
