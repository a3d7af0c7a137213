/*
 * Alternating left and right presses add COMPLETION_INC to completed, which runs from 0 up to the
 * number of knitted items, one whole unit per item. Update slides the current item down toward a
 * target y scaled from endPoint, rotating the hands while it moves. Items whose unit is done are
 * tweened to their finish location. When completed equals the item count, every item not yet
 * tweened is sent out and Cleared shows.
 */
using UnityEngine;

public class KnittingDoubleItemsTask : Task 
{
	/// <summary>
	/// Twenty alternating presses add one whole unit, which is one item.
	/// </summary>
	private const float COMPLETION_INC = 0.05f;
	private const float SPEED = 0.1f;
	public GameObject endPoint;
	public GameObject[] knittedItems;
	public GameObject[] knittedItemFinishLocation;
	public GameObject[] knittedItemStartLocation;
	private bool[] hasTweenedItem;
	public GameObject leftHand;
	public GameObject rightHand;
	public ProgressBar progressBar;
	private bool firstPlay = true;
	private bool pressedLeft;
	private float completed;
	private float moveHandTime;
	public bool hasFinishedTask;
	// Use this for initialization
	void Start () 
	{
		completed = 0;
		progressBar.SetProgress(0);
		hasTweenedItem = new bool[knittedItems.Length];
		this.gameObject.transform.position = startLocation.transform.position;
		this.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(!hasFinishedTask)
		{
			// An exact comparison works here because the press handlers clamp completed to the
			// item count once they reach it.
			if(completed == knittedItems.Length)
			{
				hasFinishedTask = true;
				Cleared.SetActive(true);
				SoundController.Instance.PlayClipImmediatley(SoundController.ClipName.taskComplete);
				rightHand.GetComponent<TweenRotation>().enabled = false;
				leftHand.GetComponent<TweenRotation>().enabled = false;
				for(int i=0;i<knittedItems.Length;i++)
				{
					GameObject anObject = knittedItems[i];
					if(!hasTweenedItem[i])
					{
						hasTweenedItem[i] = true;

						TweenPosition tween = anObject.GetComponent<TweenPosition>();
						tween.from = anObject.transform.localPosition;
						tween.to = knittedItemFinishLocation[i].transform.localPosition;
						tween.ResetToBeginning();
						tween.enabled = true;
					}
				}
			}
			else
			{
				updateRemoveTutorialHand(Time.deltaTime);
				for(int i=0;i<knittedItems.Length;i++)
				{
					GameObject anObject = knittedItems[i];
					// Visits items in order and returns at the first i with i >= completed-1, so
					// only one item slides per frame. With completed 1.3, item 0 fails this test
					// and is tweened out, and item 1 becomes the current item.
					if(completed-1 <= i)
					{
						//if the item hasn't moved into position
						float moveByYpos = endPoint.transform.localPosition.y*(completed-i);
						Debug.Log("move by ypos "+moveByYpos);
						if(anObject.transform.localPosition.y >moveByYpos)
						{
							Debug.Log("y pos"+moveByYpos);
							// Moves SPEED per frame, with no time scaling, until the item is at or
							// below the target.
							anObject.transform.localPosition = new Vector3(anObject.transform.localPosition.x,anObject.transform.localPosition.y-SPEED,anObject.transform.localPosition.z);
							rightHand.GetComponent<TweenRotation>().enabled = true;
							leftHand.GetComponent<TweenRotation>().enabled = true;
							moveHandTime =0f;
						}
						else
						{
							// The hands keep rotating until the item has rested at its target for
							// 0.5 seconds of frame time.
							if(moveHandTime >= 0.5f)
							{
								rightHand.GetComponent<TweenRotation>().enabled = false;
								leftHand.GetComponent<TweenRotation>().enabled = false;
							}
							else
							{
								moveHandTime += Time.deltaTime;
							}
						}
						return;
					}
					
					else if(completed-1 >= i )
					{
						anObject = knittedItems[i];
						if(!hasTweenedItem[i])
						{
							hasTweenedItem[i] = true;
							TweenPosition tween = anObject.GetComponent<TweenPosition>();
							tween.from = anObject.transform.localPosition;
							tween.to = knittedItemFinishLocation[i].transform.localPosition;
							tween.ResetToBeginning();
							tween.enabled = true;
						}
					}
				}
			}

		}
	}
	public void rightPressed()
	{
		// The first press only records which side was used and does not score.
		if(firstPlay)
		{
			firstPlay = false;
			pressedLeft = false;
		}
		else
		{
			if(pressedLeft == true)
			{
				SoundController.Instance.PlayClipImmediatley(SoundController.ClipName.taskClick);
				// Flipping the side means the same hand cannot score twice in a row.
				pressedLeft = !pressedLeft ;
				completed +=COMPLETION_INC;
				// The bar shows completed over the item count: 1.5 of 3 items gives 0.5.
				progressBar.SetProgress(completed/knittedItems.Length);
				moveHandTime = 0f;
				rightHand.GetComponent<TweenRotation>().enabled = true;
				leftHand.GetComponent<TweenRotation>().enabled = true;
				if(completed >= knittedItems.Length)
				{
					completed = knittedItems.Length ;
				}
			}
		}
	}
	public void leftPressed()
	{
		if(firstPlay)
		{
			firstPlay = false;
			pressedLeft = true;
		}
		else
		{
			if(pressedLeft == false)
			{
				SoundController.Instance.PlayClipImmediatley(SoundController.ClipName.taskClick);
				pressedLeft = !pressedLeft ;
				completed +=COMPLETION_INC;
				progressBar.SetProgress(completed/knittedItems.Length);
				moveHandTime = 0f;
				rightHand.GetComponent<TweenRotation>().enabled = true;
				leftHand.GetComponent<TweenRotation>().enabled = true;
				if(completed >= knittedItems.Length)
				{
					completed = knittedItems.Length ;
				}
			}
		}
	}
	public override bool didFinish ()
	{
		
		return hasFinishedTask;
		
	}
	private void closeTaskPressed()
	{
		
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
		// Puts every item back at its start location, clears its tween flag and stops its tween,
		// so Update starts again from the first item.
		completed = 0f;
		hasFinishedTask = false;
		for(int i=0;i<knittedItems.Length;i++)
		{
			knittedItems[i].transform.localPosition = knittedItemStartLocation[i].transform.localPosition;
			hasTweenedItem[i] = false;
			knittedItems[i].GetComponent<TweenPosition>().enabled = false;
		}
		Cleared.SetActive(false);
		progressBar.SetProgress(0);
		showTutorialHand();

	}

}
