// Stand-in for NGUI's tweens: while enabled, each frame moves the tween's factor on by
// deltaTime / duration and sets the value between from and to. A Once tween disables itself at
// its end; PingPong goes back and forth.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Style
	{
		Once,
		PingPong
	}

	private float factor;

	public Style style = Style.Once;
	public float duration = 1f;

	public void ResetToBeginning()
	{
		factor = 0f;
		Sample(0f);
	}

	private void Update()
	{
		factor += Time.deltaTime / duration;
		if (style == Style.Once && factor >= 1f)
		{
			factor = 1f;
			Sample(1f);
			enabled = false;
			return;
		}
		factor %= 2f;
		Sample(factor <= 1f ? factor : 2f - factor);
	}

	protected abstract void Sample(float t);
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float t)
	{
		transform.localPosition = Vector3.Lerp(from, to, t);
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = new Vector3(1f, 1f, 1f);
	public Vector3 to = new Vector3(1f, 1f, 1f);

	protected override void Sample(float t)
	{
		transform.localScale = Vector3.Lerp(from, to, t);
	}
}

public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float t)
	{
		transform.eulerAngles = Vector3.Lerp(from, to, t);
	}
}
