/*
 * Holds a colour set in the inspector; its Start and Update do nothing.
 */
using UnityEngine;

public class ColourBackGroundScript : MonoBehaviour
{
	public Color setColour;

	private void Start()
	{
	}

	private void Update()
	{
	}
}
