/*
 * Holds one egg's sprite sections. A non-template egg paints whichever section the player clicks,
 * using its controller's current colour, while a template egg is only painted by the controller.
 */
using UnityEngine;


public class EggColouringScript : MonoBehaviour {

	public tk2dSprite[] eggSections;
	public bool isTemplate;

	public EggColouringControlScript controller;

	public tk2dCamera gameCam;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		if(!isTemplate)
		{
			checkIfSectionSelected();
		}
	}
	
	void checkIfSectionSelected()
	{
		if(Input.GetButtonDown("Fire1"))
		{
			
			Ray ray = gameCam.camera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit = new RaycastHit();
			// The ray is cast through gameCam, and every section whose transform was hit takes the
			// colour.
			if(Physics.Raycast(ray, out hit) )
			{
				//checkSection
				for( int i = 0 ; i < eggSections.Length ; i++)
				{
					if(eggSections[i].transform == hit.transform )
					{
						changeSectionColour(i);
					}
					
				}
				
			}
			
		}
	}

	public void changeSectionColour(int section)
	{
		eggSections[section].color = controller.getColourSelected(); 
	}

}
