using UnityEngine;

/// <summary>
/// The rating prompt.
/// </summary>
public class popupScript : MonoBehaviour
{
	public void initPopup()
	{
		gameObject.SetActive(true);
	}

	public void closeRate()
	{
		gameObject.SetActive(false);
	}
}
