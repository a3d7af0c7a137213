/*
 * Makes a brush sprite follow the mouse and chooses its look by task type. Awake builds four
 * offsets scaled by the brush collider's size. Update moves this object to the mouse point, and
 * the brush child sits at one of those offsets from it. ShowBrushForType picks the sprite and
 * offset, or hides the brush.
 */
using UnityEngine;

public class BrushHandler : MonoBehaviour {
	public Camera cam;

	public GameObject BrushObject;

	private tk2dSprite BrushSprite;

	private BoxCollider objCollider;

	private Vector3 taskOffsetVec1;

	private Vector3 taskOffsetVec2;

	private Vector3 taskOffsetVec3;

	private Vector3 taskOffsetVec4;

	private void Awake()
	{
		objCollider = BrushObject.GetComponent<BoxCollider>();
		BrushSprite = BrushObject.GetComponent<tk2dSprite>();
		// The offsets scale with the collider; for example, a collider sized (1, 1) gives offset
		// one at (2, -3.5, 0).
		taskOffsetVec1 = new Vector3(objCollider.size.x * 2f, objCollider.size.y * -3.5f, 0f);
		taskOffsetVec2 = new Vector3(objCollider.size.x * 1.8f, objCollider.size.y * -3f, 0f);
		taskOffsetVec3 = new Vector3(objCollider.size.x * 1.1f, objCollider.size.y * -0.7f, 0f);
		taskOffsetVec4 = new Vector3(objCollider.size.x * 0.1f, objCollider.size.y * 2f, 0f);
		BrushObject.transform.localPosition = taskOffsetVec1;
	}

	private void Update()
	{
		Vector3 mouseWorldPos = cam.ScreenToWorldPoint(Input.mousePosition);
		// Lowers the point by half the collider height and keeps this object's own z, so only x
		// and y follow the mouse.
		mouseWorldPos.y -= objCollider.size.y * 0.5f;
		mouseWorldPos.z = transform.position.z;
		transform.position = mouseWorldPos;
	}

	/// <summary>
	/// Only types 2, 5, 6 and 7 show a brush; any other value hides it.
	/// </summary>
	public void ShowBrushForType(int type)
	{
		if (type == 2)
		{
			BrushSprite.SetSprite("task2 brush");
			BrushObject.SetActive(true);
			BrushObject.transform.localPosition = taskOffsetVec1;
		}
		else if (type == 5)
		{
			BrushSprite.SetSprite("task5 brush");
			BrushObject.SetActive(true);
			BrushObject.transform.localPosition = taskOffsetVec2;
		}
		else if (type == 6)
		{
			BrushSprite.SetSprite("task6 brush");
			BrushObject.SetActive(true);
			BrushObject.transform.localPosition = taskOffsetVec3;
		}
		else if (type == 7)
		{
			BrushSprite.SetSprite("task7 brush");
			BrushObject.SetActive(true);
			BrushObject.transform.localPosition = taskOffsetVec4;
		}
		else
		{
			BrushObject.SetActive(false);
		}
	}

	public void HideBrush()
	{
		BrushObject.SetActive(false);
	}
}
