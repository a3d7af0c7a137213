/*
 * Shows a house advert from AVHouseAdManager on a mesh. Start hides the renderer and collider and
 * subscribes to the image-download event. When the image for slotIdReference arrives,
 * AdvertIsAvailable sizes the mesh to the texture and shows it if a show was requested. Show,
 * ShowIfLoaded and Hide switch it on and off, and a press opens the store link. With
 * autoIncrementAd, Hide moves on to the next numbered slot and wraps back to 1 when the manager
 * has no advert at the next number.
 */
using UnityEngine;

public class DynamicAds : MonoBehaviour {
	private MeshRenderer meshRender;

	private BoxCollider boxCollider;

	/// <summary>
	/// Set once an advert's texture is applied, which blocks reapplying it until ReloadAdWithSlotId
	/// clears the flag.
	/// </summary>
	public bool loadedAd;

	public bool autoShowAd = true;

	public bool autoIncrementAd;

	/// <summary>
	/// A show request waiting for the advert to load; it is cleared once the advert is shown.
	/// </summary>
	private bool showAd;

	public GameObject closeButton;

	public bool isFullScreen;

	public string slotIdReference;

	private Vector3 normalScale;

	private Vector3 largeScale;

	private int nextHouseAdIncrement = 1;

	private string autoAdSlotPrefix;

	private string url = string.Empty;

	private void Start()
	{
		loadedAd = false;
		showAd = autoShowAd;
		meshRender = GetComponent<MeshRenderer>();
		boxCollider = GetComponent<BoxCollider>();
		meshRender.enabled = false;
		boxCollider.enabled = false;
		if (autoIncrementAd)
		{
			autoAdSlotPrefix = slotIdReference;
			// Slot names are the prefix plus a number; for example, "slot" becomes "slot1".
			slotIdReference += nextHouseAdIncrement;
		}
		AVHouseAdManager.Manager.advertImageDownloaded += AdvertImageDownloaded;
	}

	private void AdvertImageDownloaded(string slotName)
	{
		if (slotName == slotIdReference)
		{
			AdvertIsAvailable();
		}
	}

	private void AdvertIsAvailable()
	{
		if (loadedAd)
		{
			return;
		}
		AVHouseAd avHouseAd = AVHouseAdManager.Manager.GetAdvertAtSlot(slotIdReference);
		if (avHouseAd != null)
		{
			// The scale is reset first so the bounds measured below reflect scale 1.
			transform.localScale = new Vector3(1f, 1f, 1f);
			meshRender.material.mainTexture = avHouseAd.image;
			Vector2 textureDimensions = new Vector2(avHouseAd.image.width * 0.9f, avHouseAd.image.height * 0.9f);
			// This makes 100 texture pixels span one world unit at 90 percent size. For example, a
			// 400-pixel-wide image on a mesh 1 unit wide gets scaleX = 360 / 100 = 3.6.
			float scaleX = textureDimensions.x / (100f * meshRender.bounds.size.x);
			float scaleY = textureDimensions.y / (100f * meshRender.bounds.size.y);
			Vector3 scale = new Vector3(scaleX, scaleY, scaleY);
			transform.localScale = scale;
			normalScale = scale;
			// The 10 percent larger scale is used while the advert is held down; OnMouseUp
			// restores normalScale.
			largeScale = normalScale * 1.1f;
			boxCollider.size = new Vector3(meshRender.bounds.size.x / normalScale.x, 0.1f, meshRender.bounds.size.y / normalScale.z);
			url = avHouseAd.adURL;
			loadedAd = true;
			if (showAd)
			{
				meshRender.enabled = true;
				boxCollider.enabled = true;
				showAd = false;
				if (closeButton != null)
				{
					AddCloseButton();
				}
			}
		}
	}

	private void OnMouseDown()
	{
		gameObject.transform.localScale = largeScale;
		if (loadedAd && meshRender.enabled)
		{
			// url holds the package id that is appended to the market link.
			Application.OpenURL("market://details?id=" + url);
			GoogleAnalytics.Instance.LogEvent("EndScreen", "HouseAdClick", null, 0L);
			if (isFullScreen)
			{
				Hide();
			}
		}
	}

	private void OnMouseUp()
	{
		gameObject.transform.localScale = normalScale;
	}

	/// <summary>
	/// Unlike ShowIfLoaded, this leaves a pending request when nothing is loaded yet, so the advert
	/// appears as soon as its image arrives.
	/// </summary>
	public void Show()
	{
		showAd = true;
		if (loadedAd)
		{
			meshRender.enabled = true;
			boxCollider.enabled = true;
			showAd = false;
			if (closeButton != null)
			{
				AddCloseButton();
			}
		}
	}

	public void ShowIfLoaded()
	{
		if (loadedAd)
		{
			meshRender.enabled = true;
			boxCollider.enabled = true;
			showAd = false;
			if (closeButton != null)
			{
				AddCloseButton();
			}
		}
	}

	public void Hide()
	{
		meshRender.enabled = false;
		boxCollider.enabled = false;
		showAd = false;
		if (closeButton != null)
		{
			closeButton.SetActive(false);
		}
		// For example, if slot3 is showing and the manager has no slot4, the counter wraps to 1.
		// The reload applies at once only if that advert already exists; otherwise the download
		// event loads it later, hidden, since showAd is now false.
		if (autoIncrementAd)
		{
			nextHouseAdIncrement++;
			string slotTest = autoAdSlotPrefix + nextHouseAdIncrement;
			if (AVHouseAdManager.Manager.GetAdvertAtSlot(slotTest) == null)
			{
				nextHouseAdIncrement = 1;
				slotTest = autoAdSlotPrefix + nextHouseAdIncrement;
			}
			ReloadAdWithSlotId(autoAdSlotPrefix + nextHouseAdIncrement);
		}
	}

	public void ReloadAdWithSlotId(string slot)
	{
		loadedAd = false;
		slotIdReference = slot;
		AdvertIsAvailable();
	}

	/// <summary>
	/// Places the close button at the advert's top-right corner by adding half the bounds to the
	/// advert's centre, while keeping the button's own z.
	/// </summary>
	private void AddCloseButton()
	{
		closeButton.SetActive(true);
		Vector3 size = new Vector3(meshRender.bounds.size.x / 2f, meshRender.bounds.size.y / 2f, 0f);
		Vector3 pos = new Vector3(transform.position.x, transform.position.y, closeButton.transform.position.z);
		closeButton.transform.position = pos + size;
	}
}
