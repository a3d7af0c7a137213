/*
 * Scales the object between 1 and 1.4 following a sine of game time; one full cycle takes about
 * 6.3 seconds.
 */
using UnityEngine;

public class Pulsate : MonoBehaviour {
	private void Start()
	{
	}

	private void Update()
	{
		float scale = Mathf.Lerp(1f, 1.4f, 0.5f + 0.5f * Mathf.Sin(Time.time));
		transform.localScale = new Vector3(scale, scale, scale);
	}
}
