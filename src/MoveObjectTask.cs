/*
 * Runs a drag-and-drop minigame. A press picks up an unplaced object, moving the pointer drags it,
 * and releasing tests whether it landed in a valid area. Placement has three modes: one shared
 * area, a hole matched to each object by index, or any free hole. A placed object snaps into
 * position and stays fixed. Once all objects are placed, the cleared marker shows and the
 * completion sound plays.
 */
using UnityEngine;

public class MoveObjectTask : Task {

	public GameObject[] objects;
	public GameObject[] objectPosition;
	public tk2dCamera gameCam;
	public bool hasFinishedTask = false;

	/// <summary>
	/// Checked before specificHoles, so if both are set, the single shared area wins.
	/// </summary>
	public bool oneArea = false;
	public bool specificHoles = false;

	public GameObject singlePlacementArea;

	private bool[] objectsPlacedInArea;

	private bool hasObject = false;

	/// <summary>
	/// The index of the held object in objects, or -1 when nothing is held.
	/// </summary>
	private int hasObjectNumbered = -1;

	private int numberOfObjectsPlaced = 0;


	// Use this for initialization
	void Start () {
		hasObject = false;
		hasObjectNumbered = -1;
	
		objectsPlacedInArea = new bool[objects.Length];

		for (int j = 0; j<objectsPlacedInArea.Length; j++){
			objectsPlacedInArea[j]=false;
			// Stores each object's starting position so it can return there after a miss or a
			// reset.
			objects[j].GetComponent<EggScript>().setOriginalPos();
		}
		gameObject.transform.position= startLocation.transform.position;
		gameObject.SetActive(false);
	}

	// Update is called once per frame
	void Update () {
		// A press, a release and a drag are handled as exclusive branches, so the frame with the
		// press does not also move the object.
		if (!hasFinishedTask && gameObject.activeSelf) {
				if (Input.GetButtonDown ("Fire1")) {
					checkIfObjectPickedUp ();
				} else if (Input.GetButtonUp ("Fire1")) {
					if (hasObject) {
						checkIfObjectPlacedInArea ();
						hasObject = false;
						// The held state is cleared after every release, whether or not the drop
						// succeeded.
						hasObjectNumbered = -1;
					}
				}
				else if (hasObject) {
					updatePickedUpObjectsPosition ();
				}
			
				// Runs every frame. The update guard stops it once the task finishes, so the
				// cleared marker and sound fire once.
				hasFinishedTask = checkIfHasFinishedTask ();
				if (hasFinishedTask) {

						Cleared.SetActive (true);

						SoundController.Instance.PlayClipImmediatley (SoundController.ClipName.taskComplete);
				}
		
		} 
	}

	private bool checkIfHasFinishedTask() {
		bool finishedTask = true;
		for (int i = 0; i < objectsPlacedInArea.Length; i++) {
			if (objectsPlacedInArea [i] == false) {
				finishedTask = false;
			}
		}
		return finishedTask;
	}

	private void updatePickedUpObjectsPosition() {
		GameObject anObject = objects [hasObjectNumbered];
		// A placed object never follows the pointer, even if it is still marked as held.
		if (objectsPlacedInArea [hasObjectNumbered]==false) {
			Vector3 mousePoint = gameCam.camera.ScreenToWorldPoint( Input.mousePosition );
			anObject.transform.position = new Vector3 (mousePoint.x, mousePoint.y, anObject.transform.position.z);
		}
	}

	private void checkIfObjectPickedUp() {
		Ray ray = gameCam.camera.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit = new RaycastHit ();
		
		if (Physics.Raycast (ray,out hit)) {
			for (int i = 0; i < objects.Length; i++) {
				GameObject obj = objects [i];
				if (checkTransformCollision (obj.transform, hit.transform)) {
					// Only unplaced objects can be picked up. The return takes the first match.
					if (objectsPlacedInArea [i] == false) {

						updateRemoveTutorialHand (1);
						hasObjectNumbered = i;
						hasObject = true;
						return;
					}
				}
			}
		}
	}

	/// <summary>
	/// On a miss, the object goes back to its stored position. On a hit, the placement routine has
	/// already snapped it and cleared the held flag.
	/// </summary>
	private void checkIfObjectPlacedInArea(){
		if (checkObjectIsPlacedInArea (objects [hasObjectNumbered])) {
				SoundController.Instance.PlayClipImmediatley (SoundController.ClipName.taskClick);
		} else {
			objects [hasObjectNumbered].GetComponent<EggScript>().resetPosition ();
			hasObject = false;
		}
	}

	private bool checkTransformCollision(Transform transform01, Transform transform02){
				if (transform01 == transform02) {
						return true;
				} else
						return false;
		}

	//checks to see if the objects is fully encompassed with in the area of the nest
	private bool checkObjectIsPlacedInArea(GameObject anObject) {
		
		// In single-area mode, the object snaps to the objectPosition entry that shares its index.
		if (oneArea) {
			Bounds area = singlePlacementArea.collider.bounds;
			// The test point takes the area's own z, so only the object's x and y decide
			// containment.
			bool isInArea = area.Contains (new Vector3 (anObject.transform.position.x, anObject.transform.position.y, singlePlacementArea.transform.position.z));
			Debug.Log ("has been placed "+isInArea);
			if (isInArea) {
				objectsPlacedInArea [hasObjectNumbered] = true;
				hasObject = false;
				
				objects [hasObjectNumbered].transform.position = new Vector3 (objectPosition [hasObjectNumbered].transform.position.x, objectPosition [hasObjectNumbered].transform.position.y, objects [hasObjectNumbered].transform.position.z);
				
				return true;
			}
		}else if (specificHoles) {

			// In matched mode, an object can only go into the hole with its own index, and only
			// while that hole is empty.
			if(objectPosition[hasObjectNumbered].GetComponent<Hole>().hasBeenFilled == false){
				Bounds area = objectPosition[hasObjectNumbered].collider.bounds;
				bool isInArea = area.Contains (new Vector3 (anObject.transform.position.x, anObject.transform.position.y, objectPosition [hasObjectNumbered].transform.position.z));
				if (isInArea) {
					objectPosition[hasObjectNumbered].GetComponent<Hole>().hasBeenFilled = true;
					objectsPlacedInArea [hasObjectNumbered] = true;
					hasObject = false;
					
					// The snap sets the object a small fixed offset from the hole's centre. The
					// same offset is used in the any-hole mode.
					objects [hasObjectNumbered].transform.position = new Vector3 (objectPosition [hasObjectNumbered].transform.position.x + 0.039f , objectPosition [hasObjectNumbered].transform.position.y + 0.091f, objects [hasObjectNumbered].transform.position.z);
					
					return true;
				}

			}

		} else {
		
			// Takes the first empty hole whose bounds contain the object, in array order, and
			// marks it filled so no other object can use it.
			for(int i=0; i<objectPosition.Length; i++){
			
				if(objectPosition[i].GetComponent<Hole>().hasBeenFilled == false){
					Bounds area = objectPosition[i].collider.bounds;
					bool isInArea = area.Contains (new Vector3 (anObject.transform.position.x, anObject.transform.position.y, objectPosition [i].transform.position.z));
					if (isInArea) {
						objectPosition[i].GetComponent<Hole>().hasBeenFilled = true;
						objectsPlacedInArea [hasObjectNumbered] = true;
						hasObject = false;
						
						objects [hasObjectNumbered].transform.position = new Vector3 (objectPosition [i].transform.position.x + 0.039f , objectPosition [i].transform.position.y + 0.091f, objects [hasObjectNumbered].transform.position.z);
						
						return true;
					}
					
				}
			}
		}


		return false;
	}


	public override bool didFinish() {
		return hasFinishedTask;
	}
	
	private void closeTaskPressed() {

		if (didFinish ()) {
			Debug.Log (" completed task "); 
			completedTask ();
			
		} else {
			closedUnCompleteTask();
			resetTask ();
		}
		taskManager.CloseTaskPanel ();
		
	}
	
	
	/// <summary>
	/// Clears the held state and the placed flags. Outside single-area mode it also empties the
	/// holes, pairing each object with the hole at its own index. Then every object returns to its
	/// stored position.
	/// </summary>
	public override void resetTask()
	{
		hasObject = false;
		hasObjectNumbered = -1;
		hasFinishedTask = false;
		for (int i = 0; i < objectsPlacedInArea.Length; i++) {
			objectsPlacedInArea[i]=false;
	
		}

		for (int i = 0; i < objects.Length; i++) {
			if(!oneArea){
				objectPosition[i].GetComponent<Hole>().hasBeenFilled = false;
			}
			objects [i].GetComponent<EggScript> ().resetPosition ();
		}
		Cleared.SetActive (false);
	}
}
