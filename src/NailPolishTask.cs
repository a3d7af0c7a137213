/*
 * Runs a nail-painting task: each click that hits a nail advances it through up to two coats,
 * swapping its sprite each time. The task finishes once every nail has had two coats.
 * tapNailCount, sized in Start, holds each nail's coat count and is cleared along with the sprites
 * in resetTask. A tool sprite follows the pointer every frame until the task finishes.
 */
using UnityEngine;

public class NailPolishTask : Task {


	public GameObject[] nails;
	private bool hasFinishedTask;

	private int[] tapNailCount;
	public GameObject tool;


	/// <summary>
	/// When true, sprite names are built from each nail's object name plus a stage suffix;
	/// otherwise all nails share the nail_ sprites.
	/// </summary>
	public bool useGameObjectName = false;

	// Use this for initialization
	void Start () {
		tapNailCount = new int[nails.Length];
		gameObject.transform.position = startLocation.transform.position;
		gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {

		if(!hasFinishedTask)
		{
			updateNails();
			hasFinishedTask = hasFinishedNails();
			if(hasFinishedTask)
			{
				Cleared.SetActive(true);
				SoundController.Instance.PlayClipImmediatley(SoundController.ClipName.taskComplete);
			}
		}

	}
	

	void updateNails()
	{
		if(Input.GetButtonDown("Fire1"))
		{
			Ray ray = Camera.main.camera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit = new RaycastHit();
			if(Physics.Raycast(ray, out hit) )
			{
				for(int i = 0 ; i < nails.Length ; i++)
				{
					if(hit.transform == nails[i].transform )
					{
						// Called for every nail hit, even one already at two coats, which
						// otherwise changes nothing.
						updateRemoveTutorialHand(1);
						if(tapNailCount[i] == 0)
						{
							SoundController.Instance.PlayClipImmediatley(SoundController.ClipName.taskClick);
							tapNailCount[i]++;

							if(useGameObjectName)
							{
								nails[i].GetComponent<tk2dSprite>().SetSprite(nails[i].name + " 02");
							}else
							{
								nails[i].GetComponent<tk2dSprite>().SetSprite("nail_02");
							}
						}else if (tapNailCount[i] == 1)
						{
							SoundController.Instance.PlayClipImmediatley(SoundController.ClipName.taskClick);
							tapNailCount[i]++;
							if(useGameObjectName)
							{
								nails[i].GetComponent<tk2dSprite>().SetSprite(nails[i].name + " 03");
							}else
							{
								nails[i].GetComponent<tk2dSprite>().SetSprite("nail_03");
							}


						}
					}
				}
			}
			
		}
		// Runs every frame, not only on clicks.
		updateTool ();
		
	}

	void updateTool()
	{
		Vector3 mousePos = Camera.main.camera.ScreenToWorldPoint(Input.mousePosition);
		tool.transform.position =new Vector3(mousePos.x,mousePos.y ,tool.transform.position.z);

	
	
	}

	bool hasFinishedNails()
	{
		// With no nails the loop is empty and the task counts as finished.
		for(int i = 0 ; i < tapNailCount.Length ; i++)
		{
			if(tapNailCount[i] < 2 )
			{
				return false;
			}
		}
		return true;
	}

	public override bool didFinish()
	{
		return hasFinishedTask;
	}

	void closeTaskPressed()
	{
		if(didFinish()==true)
		{
			Debug.Log(" completed task ");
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
		for(int i = 0 ; i < nails.Length ; i++)
		{
			if(useGameObjectName)
			{
				nails[i].GetComponent<tk2dSprite>().SetSprite(nails[i].name + " 01");
			}else
			{
				nails[i].GetComponent<tk2dSprite>().SetSprite("nail_01");
			}
			// tapNailCount exists only after Start has run.
			tapNailCount[i]=0;
		}
		Cleared.SetActive(false);
	}


}
