/*
 * Runs a two-stage coconut game. First the hammer follows the pointer, and each click on the
 * coconut bottom slides a crack mask toward an end marker; when the mask reaches it, the top
 * animates open. Then the player drags each entry of objects onto the coconut. Update drives a
 * state switch every frame until all entries of objectsPlacedInArea are true, then shows Cleared
 * and stops. hasObjectNumbered is the index of the held item and is -1 when nothing is held.
 */
using UnityEngine;

public class CoconutTask : Task {
	private const int CRACKING_STATE = 0;
	private const  int OPEN_STATE = 1;

	private const  float CRACK_MOVE_AMOUNT = 0.25f;
	/// <summary>
	/// Starts at zero, which is CRACKING_STATE, because int fields default to zero; resetTask sets
	/// it back the same way.
	/// </summary>
	private int state;

	public GameObject coconutBottom;
	public GameObject coconutTop;
	public GameObject crackMask;
	public GameObject crackEndPos;
	public GameObject crack;
	public Hammer hammer;
	public GameObject[] objects;
	private bool hasObject;
	private int hasObjectNumbered;
	private bool[] objectsPlacedInArea;
	private bool hasFinishedTask;
	public GameObject umbrellaPos;
	public GameObject strawPos;
	public GameObject coconutTopStartPos;

	// Use this for initialization
	void Start () 
	{
		this.hasObject = false;
		hasObjectNumbered = -1;
		// Runs parallel to objects, index for index. With an empty objects array, the task clears
		// on the first frame of the open stage.
		objectsPlacedInArea = new bool[objects.Length];
		for(int j=0;j<objectsPlacedInArea.Length;j++)
		{
			objectsPlacedInArea[j] = false;
		}

		this.gameObject.transform.position = startLocation.transform.position;
		this.gameObject.SetActive(false);



	}
	void Update()
	{
		if(!hasFinishedTask)
		{
			updateStates();
		}
	}
	private void updateStates()
	{
		switch(state)
		{
		case CRACKING_STATE:
			updateCrackingState();
			break;
		case OPEN_STATE:
			updateOpenState();
			// Checked only in the open stage, so the coconut must be cracked before placing
			// counts.
			hasFinishedTask = hasPlacedObjects();
			if(hasFinishedTask)
			{
				Cleared.SetActive(true);
			}
			break;
		}
	}
	private bool hasPlacedObjects()
	{
		bool placed = true;
		for(int i=0;i<objectsPlacedInArea.Length;i++)
		{
			if(objectsPlacedInArea[i] == false)
			{
				placed = false;
			}
		}
		return placed;
	}
	private void updateCrackingState()
	{
		hammer.updateTool();

		if(Input.GetButtonDown("Fire1"))
		{

			var ray = Camera.main.camera.ScreenPointToRay (Input.mousePosition);
			var hit = new RaycastHit();
			if (Physics.Raycast(ray, out hit))
			{
				updateRemoveTutorialHand(1f);
				// Compares collider names rather than instances, so any collider with the same
				// name is treated as the coconut.
				if(coconutBottom.name == hit.collider.name)
				{
					SoundController.Instance.PlayClipImmediatley(SoundController.ClipName.taskClick);
					updateCracking();
				}
				
				
			}
		}
	}
	private void updateCracking()
	{
		hammer.hammerTime();
		// Each hit moves the mask by a quarter of the end marker's world x, not a quarter of the
		// remaining gap. With the end at x 2, each hit adds 0.5, so from x 0 it takes four hits.
		crackMask.transform.position += new Vector3((crackEndPos.transform.position.x*CRACK_MOVE_AMOUNT),0f,0f);


		// Uses >= so an overshooting step still opens the coconut.
		if(crackMask.transform.position.x >= crackEndPos.transform.position.x)
		{
			Debug.Log("opened state");
			state = OPEN_STATE;
			changeToOpenState();
		}
	}
	private void changeToOpenState()
	{
		crack.SetActive(false);
		coconutTop.animation.Play("coconutTopAnimation");
		hammer.gameObject.SetActive(false);

	}
	private void updateOpenState()
	{
		// Press, release and drag are exclusive branches, so the held item is not moved on the
		// frame it is grabbed or dropped.
		if(Input.GetButtonDown("Fire1"))
		{
			checkIfObjectPickedUp();
		}
		else if(Input.GetButtonUp("Fire1"))
		{
			
			if(hasObject)
			{
				checkIfObjectPlacedInArea();
				hasObject = false;
				hasObjectNumbered = -1;
			}
		}
		else if(hasObject)
		{
			updatePickedUpObjectsPosition();
		}

	}
	private void checkIfObjectPickedUp()
	{
		Debug.Log("check if picked up");
		var ray = Camera.main.camera.ScreenPointToRay (Input.mousePosition);
		var hit = new RaycastHit();

		if (Physics.Raycast(ray, out hit))
		{

			for(int i= 0; i<objects.Length;i++)
			{
				GameObject anObject = objects[i];
				if(anObject.transform == hit.transform)
				{ 
					Debug.Log("hit object "+objectsPlacedInArea[i]);
					// An item that is already placed cannot be picked up again. The return stops
					// at the first match.
					if(objectsPlacedInArea[i] ==false)
					{
						updateRemoveTutorialHand(1f);
						hasObjectNumbered = i;
						hasObject = true;
						return;
					}
				}
			} 
		}
	}

	private void checkIfObjectPlacedInArea()
	{
		// Called only while hasObject is set, so hasObjectNumbered is a valid index here.
		if(checkObjectPlacedInArea(objects[hasObjectNumbered]))
		{
			SoundController.Instance.PlayClipImmediatley(SoundController.ClipName.taskClick);
		}
		else
		{
			// A drop outside the coconut sends the item back through its EggScript, so every entry
			// of objects needs that component.
			objects[hasObjectNumbered].GetComponent<EggScript>().resetPosition();
			hasObject = false;

		}
	}

	private bool checkObjectPlacedInArea(GameObject anObject)
	{
		bool isPlaced;
		Bounds bounds = coconutBottom.collider.bounds;
		// Uses the coconut's own z, so only the item's x and y decide whether it lies inside the
		// collider bounds, whatever its depth.
		isPlaced = bounds.Contains(new Vector3(anObject.transform.position.x,anObject.transform.position.y,coconutBottom.transform.position.z));
		
		if(isPlaced)
		{
			objectsPlacedInArea[hasObjectNumbered] = true;
			hasObject = false;
			// Snaps by name: the item named "straw" goes to strawPos, and every other item goes to
			// umbrellaPos.
			if(objects[hasObjectNumbered].name == "straw")
			{
				objects[hasObjectNumbered].transform.position = strawPos.transform.position;
			}
			else
			{
				objects[hasObjectNumbered].transform.position = umbrellaPos.transform.position;
			}

			return true;
		}

		return false;
	}

	private void updatePickedUpObjectsPosition()
	{
		GameObject anObject = objects[hasObjectNumbered];
		if(!objectsPlacedInArea[hasObjectNumbered])
		{
			var mp = Camera.main.camera.ScreenToWorldPoint(Input.mousePosition);
			anObject.transform.position = new Vector3(mp.x,mp.y,anObject.transform.position.z);
		}

	}


	public override bool didFinish ()
	{
		return hasFinishedTask;

	}

	private void closeTaskPressed()
	{
		
		// A finished task is reported as complete; otherwise it is reported incomplete and reset
		// before the panel closes.
		if(didFinish())
		{
			Debug.Log(" completed task ");
			completedTask();
		}
		else
		{
			closedUnCompleteTask();
			resetTask();
		}
		taskManager.CloseTaskPanel();
		
	}

	public override void resetTask ()
	{
		hasFinishedTask = false;
		Cleared.SetActive(false);
		hasObject = false;
		for(int i= 0; i<objects.Length;i++)
		{
			objects[i].GetComponent<EggScript>().resetPosition();
			objectsPlacedInArea[i] = false;
		}
		hammer.gameObject.SetActive(true);
		// Putting the mask back at its local origin makes the next cracking stage start from the
		// beginning.
		crackMask.transform.localPosition = new Vector3(0f,0f,0f);
		crack.SetActive(true);
		coconutTop.SetActive(true);
		state = CRACKING_STATE;
		// Stops the opening animation before restoring position and rotation, so the top returns
		// to its closed pose.
		coconutTop.animation.Stop("coconutTopAnimation");
		coconutTop.transform.localPosition = coconutTopStartPos.transform.localPosition;
		coconutTop.transform.eulerAngles = new Vector3(0f,0f,0f);



	}
}
