/*
 * Switches the employee's poses as the boss comes and goes. While the boss is away, a loop shows a
 * random slacking pose for two seconds and typing for half a second, then picks another pose,
 * until bossOnScreen turns true. When the boss arrives, the loop stops and the typing pose shows
 * with the computer tween. visibleAnim holds the single active pose object, and each switch
 * deactivates it before replacing it.
 */
using UnityEngine;

public class GirlAnimation : MonoBehaviour {
	public TweenScale ComputerAnim;

	public TweenScale Anim4Yawn;

	public Animation Anim5Leg;

	public GameObject Anim1Typing;

	public GameObject Anim2Mirror;

	public GameObject Anim3Giggle;

	public GameObject Anim4Yawning;

	public GameObject Anim5Happy;

	public GameObject GirlFired;

	private bool bossOnScreen;

	private GameObject visibleAnim;

	private void Start()
	{
		visibleAnim = Anim1Typing;
	}

	public void SetBossIsOnScreen(bool onScreen)
	{
		bossOnScreen = onScreen;
		if (bossOnScreen)
		{
			// Boss in view: only the typing pose shows, and the computer tween restarts from its
			// start. A pending return from a slacking pose is stopped with the loop.
			StopAllCoroutines();
			ComputerAnim.ResetToBeginning();
			ComputerAnim.enabled = true;
			ComputerAnim.gameObject.SetActive(true);
			visibleAnim.SetActive(false);
			visibleAnim = Anim1Typing;
			visibleAnim.SetActive(true);
		}
		else
		{
			ComputerAnim.enabled = false;
			ComputerAnim.gameObject.SetActive(false);
			ShowRandomSlackingAnimation();
		}
	}

	private void ShowRandomSlackingAnimation()
	{
		visibleAnim.SetActive(false);
		// The integer Range leaves out its maximum, so the choice is 2 to 5, one value for each of
		// the four slacking poses.
		int animationChoice = Random.Range(2, 6);
		if (animationChoice == 2)
		{
			visibleAnim = Anim2Mirror;
		}
		else if (animationChoice == 3)
		{
			visibleAnim = Anim3Giggle;
		}
		else if (animationChoice == 4)
		{
			visibleAnim = Anim4Yawning;
		}
		else if (animationChoice == 5)
		{
			visibleAnim = Anim5Happy;
			Anim5Leg.Play("GirlAnim5Leg");
		}
		visibleAnim.SetActive(true);
		// Unity cannot start a coroutine on an inactive object, so in that case the pose stays
		// until the next switch.
		if (gameObject.activeInHierarchy)
		{
			StartCoroutine(ReturnToNormalAnimation());
		}
	}

	private System.Collections.IEnumerator ReturnToNormalAnimation()
	{
		yield return new WaitForSeconds(2f);
		visibleAnim.SetActive(false);
		visibleAnim = Anim1Typing;
		visibleAnim.SetActive(true);
		StartCoroutine(ChangeSlackingAnimation());
	}

	private System.Collections.IEnumerator ChangeSlackingAnimation()
	{
		yield return new WaitForSeconds(0.5f);
		// The flag is read again after the wait, because ResetGirl can set it without stopping
		// this coroutine.
		if (!bossOnScreen)
		{
			ShowRandomSlackingAnimation();
		}
	}

	public void ShowGirlFired()
	{
		// Reuses the boss-arrival path to stop the loop and the pending returns, then swaps the
		// typing pose for the fired pose.
		SetBossIsOnScreen(true);
		visibleAnim.SetActive(false);
		GirlFired.SetActive(true);
	}

	/// <summary>
	/// Sets the flag and the poses directly; it neither stops running coroutines nor touches
	/// ComputerAnim.
	/// </summary>
	public void ResetGirl()
	{
		bossOnScreen = true;
		Anim1Typing.SetActive(true);
		Anim2Mirror.SetActive(false);
		Anim3Giggle.SetActive(false);
		Anim4Yawning.SetActive(false);
		Anim5Happy.SetActive(false);
		GirlFired.SetActive(false);
		visibleAnim = Anim1Typing;
	}
}
