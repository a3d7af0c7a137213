// Stand-in for 2D Toolkit: sprites that keep the name of the sprite they show, clipped sprites,
// text meshes, the tk2d camera's view rectangle and the button script.
using UnityEngine;

public class tk2dSpriteDefinition
{
	public string name;

	/// <summary>
	/// Corners in the texture: bottom left, bottom right, top left, top right. The whole texture.
	/// </summary>
	public Vector2[] uvs = { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
}

public class tk2dSprite : MonoBehaviour
{
	private tk2dSpriteDefinition definition = new tk2dSpriteDefinition();

	public Color color = new Color(1f, 1f, 1f, 1f);

	public void SetSprite(string spriteName)
	{
		definition.name = spriteName;
	}

	public tk2dSpriteDefinition GetCurrentSpriteDef()
	{
		return definition;
	}
}

public class tk2dClippedSprite : tk2dSprite
{
	public Rect ClipRect = new Rect(0f, 0f, 1f, 1f);
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text = string.Empty;
	public Color color = new Color(1f, 1f, 1f, 1f);
}

public class tk2dCamera : MonoBehaviour
{
	/// <summary>
	/// The world rectangle the camera on this object sees.
	/// </summary>
	public Rect ScreenExtents
	{
		get
		{
			Camera view = camera;
			Vector3 eye = view.transform.position;
			return new Rect(eye.x - view.halfWidth, eye.y - view.orthographicSize, 2f * view.halfWidth, 2f * view.orthographicSize);
		}
	}
}

/// <summary>
/// A press and release on the button, while it is enabled, sends messageName to targetObject
/// (where set) and then calls MouseUp.
/// </summary>
public class tk2dButtonScript : MonoBehaviour
{
	private bool buttonEnabled = true;
	private bool pressed;

	public GameObject targetObject;
	public string messageName = string.Empty;

	public bool IsEnabled { get { return buttonEnabled; } }

	public void SetEnabled(bool enable)
	{
		buttonEnabled = enable;
	}

	public virtual void MouseUp()
	{
	}

	private void OnMouseDown()
	{
		pressed = buttonEnabled;
	}

	private void OnMouseUp()
	{
		if (!pressed || !buttonEnabled)
		{
			return;
		}
		pressed = false;
		if (targetObject != null && messageName != string.Empty)
		{
			targetObject.SendMessage(messageName);
		}
		MouseUp();
	}
}
