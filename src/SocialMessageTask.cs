/*
 * Runs a typing task: each click on typingArea reveals one more character of message in EmptyText,
 * while fullText shows the whole message. The progress bar tracks the fraction typed. The last
 * click shows the full message, sets progress to 1 and finishes the task; resetTask clears the
 * count and the texts.
 */
using UnityEngine;

public class SocialMessageTask : Task {



	public tk2dTextMesh fullText;
	public tk2dTextMesh EmptyText;

	public string message;

	private int typedLettersCount ;

	public GameObject typingArea;

	public bool hasFinishedTask;

	
	public ProgressBar progressBar;



	// Use this for initialization
	void Start () {
		fullText.text = message;
		EmptyText.text = string.Empty;
		gameObject.transform.position = startLocation.transform.position;
		gameObject.SetActive (false);
		progressBar.SetProgress(0);
	}
	
	// Update is called once per frame
	void Update () {
		if(hasFinishedTask == false)
		{
			if(Input.GetButtonDown("Fire1"))
			{
				
				Ray ray = Camera.main.camera.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit = new RaycastHit();
				// Only clicks that hit typingArea count.
				if(Physics.Raycast(ray, out hit) && typingArea.transform == hit.transform )
				{
					updateRemoveTutorialHand(1);
					typedLettersCount++;
					// For a five-letter message, clicks 1 to 4 show 1 to 4 letters at progress 0.2
					// to 0.8, and click 5 finishes; an empty message finishes on the first click.
					if(typedLettersCount >= message.Length)
					{
						progressBar.SetProgress(1);
						hasFinishedTask = true;
						EmptyText.text = message;
						print ("has Finished social Message");
						Cleared.SetActive(true);
						SoundController.Instance.PlayClipImmediatley(SoundController.ClipName.taskComplete);
					}else
					{
						SoundController.Instance.PlayClipImmediatley(SoundController.ClipName.emailType);
						string tempMessage = message.Substring(0,typedLettersCount);
						EmptyText.text = tempMessage;
						// The cast keeps the division from truncating to 0.
						progressBar.SetProgress((float)typedLettersCount/message.Length);
					}
				}
				
				
				
			}
			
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
		typedLettersCount = 0;

		fullText.text = message;
		EmptyText.text = string.Empty;

		Cleared.SetActive(false);
		progressBar.SetProgress(0);
	}
}
