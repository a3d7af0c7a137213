/*
 * Runs a petal-plucking task: clicking a petal starts its PetalScript move and flips a fading Love
 * Me / Love Me Not message. The task finishes once every petal object has been deactivated, which
 * PetalScript does after its tween ends. Update checks clicks, then completion, then the message
 * fade, and stops doing all three once finished. resetTask restores every petal through
 * PetalScript.resetPos.
 */
using UnityEngine;

public class FlowerPetalTaskScript : Task {

	public GameObject[] petals;
	public bool hasFinishedTask;


	public tk2dTextMesh loveMeTextMesh; 
	
	public string loveMeNotMessage = "Love Me Not";
	public string loveMeMessage = "Love Me";
	/// <summary>
	/// Seconds since the message last appeared; this also drives its fade.
	/// </summary>
	private float showMessageTimer = 0 ;
	
	private const float SHOW_MESSAGE_TIME = 0.5f;
	
	/// <summary>
	/// Starts false, so the first petal shows loveMeMessage and later clicks alternate.
	/// </summary>
	private bool lastMessageShownLoveMe;

	// Use this for initialization
	void Start () {

		hasFinishedTask = false;
		gameObject.transform.position = new Vector3(0,0,0);
	
		for(int i = 0 ; i < petals.Length ; i++)
		{
			petals[i].GetComponent<PetalScript>().setOriginalPos();
		}
		gameObject.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {

		if(!hasFinishedTask)
		{
			checkIfPetalSelected ();
			hasFinishedTask = checkIfTaskCompleted();
			updateTextMesh ();
			if (hasFinishedTask )
			{
				Cleared.SetActive(true);
				SoundController.Instance.PlayClipImmediatley(SoundController.ClipName.taskComplete);
			}
		}
	}

	void checkIfPetalSelected()
	{
		if(Input.GetButtonDown("Fire1"))
		{
			print ("fire petal");
			Ray ray = Camera.main.camera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit = new RaycastHit();
			if(Physics.Raycast(ray, out hit) )
			{
				print ("hit");
				for(int i = 0 ; i < petals.Length ; i++)
				{
					if(petals[i].transform == hit.transform )
					{
						print ("hit petal");
						movePetal(i);
						// The message flips on any petal hit, including a petal that is already
						// moving, since startMoving ignores repeat calls but this line does not.
						showMessage();

					}
				}
			}
		}
	}

	public void movePetal(int petalNum)
	{
		petals[petalNum].GetComponent<PetalScript>().startMoving();
		
	}

	public bool checkIfTaskCompleted() 
	{
		for(int i = 0 ; i < petals.Length ; i++)
		{
			// An empty petals array counts as complete at once.
			if (petals[i].activeSelf)
			{
				return false;
			}
		}
		return true;

	}

	public void showMessage()
	{
		if(lastMessageShownLoveMe)
		{
			loveMeTextMesh.text = loveMeNotMessage;
			
			
			loveMeTextMesh.enabled = true;
			lastMessageShownLoveMe = false;
			showMessageTimer = 0;
			loveMeTextMesh.color =new Vector4(1,1,1,1);
		}else
		{
			lastMessageShownLoveMe = true;
			loveMeTextMesh.text = loveMeMessage;
			
			loveMeTextMesh.enabled = true;			
			showMessageTimer = 0;
			loveMeTextMesh.color =new Vector4(1,1,1,1);
		}
	}

	public void updateTextMesh()
	{
		showMessageTimer += Time.deltaTime ;
		if(showMessageTimer >= SHOW_MESSAGE_TIME)
		{
			loveMeTextMesh.color = new Vector4(1,1,1,0);
			loveMeTextMesh.enabled = false ;
		}else
		{
			// Alpha falls linearly: at 0.25 s it is 1 - 0.25/0.5 = 0.5, and at 0.5 s or later the
			// mesh is hidden.
			loveMeTextMesh.color = new Vector4(1,1,1,1 - (showMessageTimer/SHOW_MESSAGE_TIME));
		}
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
		hasFinishedTask = false;
		for(int i = 0 ; i < petals.Length ; i++)
		{
			petals[i].GetComponent<PetalScript>().resetPos();
		}
		Cleared.SetActive(false);
	}

}
