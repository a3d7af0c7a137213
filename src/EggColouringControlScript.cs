/*
 * Runs an egg-painting task: the player picks a colour from the Colours sprites and paints
 * sections of colourEgg. The task finishes once every section matches the same-index section of
 * colourEggTemplate. EggColouringScript reads the current colour through getColourSelected, and
 * this class reuses the template's changeSectionColour to paint the target pattern. The painting
 * tool follows the pointer until the task finishes.
 */
using UnityEngine;


public class EggColouringControlScript : Task {
	
	public EggColouringScript colourEgg;
	public EggColouringScript colourEggTemplate ;
	Color ColourSelected;
	public GameObject paintingTool;
	
	
	public tk2dSprite[] Colours; 

	public bool hasFinishedTask ;

	// Use this for initialization
	void Start () {
		setTemplateEggColour();
		// setTemplateEggColour leaves colour 1 selected, so colour 0 is chosen again for the
		// player's start.
		chooseColour(0);
		gameObject.transform.position = new Vector3(0,0,0);
		gameObject.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		if(!hasFinishedTask)
		{
			hasFinishedTask = checkIfEggsMatch();
			if(hasFinishedTask)
			{
				Cleared.SetActive(true);
				SoundController.Instance.PlayClipImmediatley(SoundController.ClipName.taskComplete);
			}
			updateTool();
		}
	}
	
	void updateTool()
	{
		Vector3 mousePos = Camera.main.camera.ScreenToWorldPoint(Input.mousePosition);
		paintingTool.transform.position =new Vector3(mousePos.x,mousePos.y ,paintingTool.transform.position.z);
	}

	void chooseColour(int colour )
	{
		
		ColourSelected = Colours[colour].color;
	}

	void setTemplateEggColour()
	{
		resetAllSections();
		chooseColour(1);
		colourEggTemplate.changeSectionColour(1);
		chooseColour(2);
		colourEggTemplate.changeSectionColour(2);
		chooseColour(3);
		colourEggTemplate.changeSectionColour(4);

		chooseColour(1);
		colourEggTemplate.changeSectionColour(6);
	}

	void resetAllSections()
	{
		chooseColour(0);
		for ( int i = 0 ; i < colourEggTemplate.eggSections.Length ; i++)
		{
			colourEggTemplate.changeSectionColour(i);
		}

		for ( int i = 0 ; i < colourEgg.eggSections.Length ; i++)
		{
			colourEgg.changeSectionColour(i);
		}
	}

	bool checkIfEggsMatch()
	{
		// Compares section by section up to the player egg's length, so the template needs at
		// least as many sections; an egg with no sections counts as matching.
		for(int i = 0 ; i < colourEgg.eggSections.Length ; i++)
		{
			if(colourEgg.eggSections[i].color != colourEggTemplate.eggSections[i].color)
			{
				return false;
			}
		}
		return true;
	}

	void option01Selected()
	{

		chooseColour(0);
	}
	
	void option02Selected()
	{
		
		chooseColour(1);
	}

	void option03Selected()
	{
		
		chooseColour(2);
	}

	void option04Selected()
	{
		
		chooseColour(3);
	}

	public Color getColourSelected() 
	{
		return ColourSelected;
	}

	public override bool didFinish()
	{
		return hasFinishedTask;
	}

	void closeTaskPressed()
	{
		if(didFinish()==true)
		{
			print (" completed task ");
			completedTask();
		}else
		{
			//task is unfinished 
			closedUnCompleteTask();
			resetTask();
		}
		
		
		taskManager.CloseTaskPanel ();
		
	}

	public override void resetTask()
	{
		// setTemplateEggColour also repaints the player egg to colour 0 and leaves colour 1
		// selected.
		hasFinishedTask = false;
		setTemplateEggColour();
		Cleared.SetActive(false);
	}
}
