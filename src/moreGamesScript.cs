using UnityEngine;

/// <summary>
/// The more-games screen and its house adverts.
/// </summary>
public class moreGamesScript : MonoBehaviour
{
	public DynamicAds[] adverts;

	public void initDisplay()
	{
		for (int i = 0; i < adverts.Length; i++)
		{
			adverts[i].Show();
		}
	}

	public void open()
	{
		gameObject.SetActive(true);
	}

	public void close()
	{
		gameObject.SetActive(false);
	}
}
