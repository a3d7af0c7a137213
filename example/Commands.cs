using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Plays the started scene from typed commands, one a line; '#' starts a comment. NAME is an
/// object's name or the end of its path; the first active match on the screen is used.
///   tap NAME            press and release on it
///   press NAME          press on it and hold
///   drag NAME           move the held pointer onto it
///   release             let go
///   rub NAME SECONDS    move the pointer about inside it, not pressed
///   wait SECONDS        let the game run
///   answer true|false   the dialog's reply
///   look                each active object's path, its text or sprite, and whether it can be tapped
/// </summary>
public static class Commands
{
	public static void Run(string line)
	{
		int comment = line.IndexOf('#');
		if (comment >= 0)
		{
			line = line.Substring(0, comment);
		}
		line = line.Trim();
		int space = line.IndexOf(' ');
		string verb = space < 0 ? line : line.Substring(0, space);
		string rest = space < 0 ? string.Empty : line.Substring(space + 1).Trim();
		if (verb == "tap" || verb == "press" || verb == "drag")
		{
			GameObject target = Target(rest);
			if (target == null)
			{
				return;
			}
			if (verb == "drag")
			{
				Host.Move(At(target));
			}
			else
			{
				Host.Press(At(target));
			}
			Host.Frame();
			if (verb == "tap")
			{
				Host.Release();
				Host.Frame();
			}
		}
		else if (verb == "release")
		{
			Host.Release();
			Host.Frame();
		}
		else if (verb == "rub" && rest.LastIndexOf(' ') > 0)
		{
			GameObject target = Target(rest.Substring(0, rest.LastIndexOf(' ')));
			if (target != null)
			{
				Rub(target, Seconds(rest.Substring(rest.LastIndexOf(' ') + 1)));
			}
		}
		else if (verb == "wait")
		{
			Host.Run(Seconds(rest));
		}
		else if (verb == "answer")
		{
			GameObject dialog = Host.Find("Dialog");
			if (dialog == null)
			{
				Console.WriteLine("no dialog is open");
				return;
			}
			dialog.SendMessage("YesNoCallback", rest);
		}
		else if (verb == "look")
		{
			Look();
		}
		else if (verb != string.Empty)
		{
			Console.WriteLine("unknown command: " + line);
		}
	}

	private static float Seconds(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// The first active object of that name, or with a path that ends so, that is on the screen;
	/// else the first that is off it.
	/// </summary>
	private static GameObject Target(string name)
	{
		GameObject found = null;
		foreach (GameObject obj in Host.Objects)
		{
			string path = Host.PathOf(obj);
			if (!obj.activeInHierarchy || (path != name && !path.EndsWith("/" + name)))
			{
				continue;
			}
			if (OnScreen(At(obj)))
			{
				return obj;
			}
			if (found == null)
			{
				found = obj;
			}
		}
		if (found == null)
		{
			Console.WriteLine("no active object " + name);
		}
		return found;
	}

	private static bool OnScreen(Vector3 point)
	{
		return point.x >= 0f && point.x <= Screen.width && point.y >= 0f && point.y <= Screen.height;
	}

	/// <summary>
	/// The screen point of the middle of the object's box, or of the object.
	/// </summary>
	private static Vector3 At(GameObject target)
	{
		BoxCollider box = target.GetComponent<BoxCollider>();
		Vector3 middle = box == null ? target.transform.position : box.bounds.center;
		return Camera.main.WorldToScreenPoint(middle);
	}

	/// <summary>
	/// Zigzags across the object's box (or its 2D box) while sweeping once from its bottom to its
	/// top, a frame at a time.
	/// </summary>
	private static void Rub(GameObject target, float seconds)
	{
		Vector3 middle = target.transform.position;
		Vector3 size = new Vector3(1f, 1f, 0f);
		BoxCollider box = target.GetComponent<BoxCollider>();
		BoxCollider2D box2D = target.GetComponent<BoxCollider2D>();
		if (box != null)
		{
			middle = box.bounds.center;
			size = box.bounds.size;
		}
		else if (box2D != null)
		{
			size = Vector3.Scale(box2D.size, target.transform.lossyScale);
		}
		int frames = (int)Math.Round(seconds / Host.FrameTime);
		for (int i = 0; i < frames; i++)
		{
			float across = 1f - Math.Abs(i % 8 / 4f - 1f);
			float up = frames > 1 ? (float)i / (frames - 1) : 0.5f;
			Host.Move(Camera.main.WorldToScreenPoint(middle + new Vector3((across - 0.5f) * 0.9f * size.x, (up - 0.5f) * 0.9f * size.y, 0f)));
			Host.Frame();
		}
	}

	private static void Look()
	{
		foreach (GameObject obj in Host.Objects)
		{
			if (!obj.activeInHierarchy)
			{
				continue;
			}
			string line = Host.PathOf(obj);
			if (!OnScreen(At(obj)))
			{
				line += " (off screen)";
			}
			tk2dTextMesh text = obj.GetComponent<tk2dTextMesh>();
			if (text != null)
			{
				line += " \"" + text.text + "\"" + (text.enabled ? string.Empty : " (hidden)");
			}
			tk2dSprite sprite = obj.GetComponent<tk2dSprite>();
			if (sprite != null)
			{
				line += " [" + sprite.GetCurrentSpriteDef().name + "]";
				Color colour = sprite.color;
				if (colour != new Color(1f, 1f, 1f, 1f))
				{
					line += " " + colour;
				}
			}
			tk2dClippedSprite clipped = sprite as tk2dClippedSprite;
			if (clipped != null)
			{
				line += " clip " + clipped.ClipRect.x.ToString("0.00") + "," + clipped.ClipRect.y.ToString("0.00") + " " + clipped.ClipRect.width.ToString("0.00") + "x" + clipped.ClipRect.height.ToString("0.00");
			}
			Renderer renderer = obj.GetComponent<Renderer>();
			if (renderer != null && !renderer.enabled)
			{
				line += " (not drawn)";
			}
			Animation animation = obj.GetComponent<Animation>();
			if (animation != null)
			{
				foreach (AnimationState state in animation)
				{
					if (animation.IsPlaying(state.name))
					{
						line += " playing " + state.name + (state.speed == 0f ? " (paused)" : string.Empty);
					}
				}
			}
			BoxCollider box = obj.GetComponent<BoxCollider>();
			tk2dButtonScript button = obj.GetComponent<tk2dButtonScript>();
			if (box != null && box.enabled)
			{
				line += button != null && !button.IsEnabled ? " (button off)" : " (tap)";
			}
			Console.WriteLine(line);
		}
	}
}
