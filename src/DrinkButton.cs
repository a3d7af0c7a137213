using UnityEngine;

public class DrinkButton : MonoBehaviour {

	public DrinkHandler drinkHandler;
	public bool IsLeftButton;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Only the first touch is checked. Holding a finger down fires every frame, but
		// DrinkHandler ignores repeats of the same side.
		if(Input.touchCount > 0) {
			var ray = Camera.main.ScreenPointToRay(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,0));
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit, 10f) && hit.transform == transform)
			{
				drinkHandler.DrinkButtonPressed(IsLeftButton);
			}
		}
	}
}
