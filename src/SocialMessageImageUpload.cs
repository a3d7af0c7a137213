/*
 * Has two stages. While state is 0, typing is ignored and the player uses the upload and
 * picture-choice panels. Once chooseImagePressed raises state, each click on typingArea reveals
 * one more character of message in EmptyText and moves the progress bar. Reaching the full message
 * length finishes the task.
 */
using UnityEngine;

public class SocialMessageImageUpload : Task {
	public tk2dTextMesh fullText;
	public tk2dTextMesh EmptyText;
	public string message;
	private int typedLettersCount;
	public GameObject typingArea;
	public bool hasFinishedTask;
	public ProgressBar progressBar;
	public GameObject pictureChoicePanel;
	public GameObject uploadPicturePanel;
	/// <summary>
	/// 0 means no image has been chosen yet. Any other value enables typing.
	/// </summary>
	private int state;
	// Use this for initialization
	void Start () 
	{
		fullText.text = message;
		EmptyText.text = string.Empty;
		progressBar.SetProgress(0f);
		this.gameObject.transform.position = startLocation.transform.position;
		this.gameObject.SetActive(false);
	}
	// Update is called once per frame
	void Update () 
	{
		if(!hasFinishedTask)
		{
			if(state == 0)
			{
				return;
			}
			if(Input.GetButtonDown("Fire1"))
			{
				var ray = Camera.main.camera.ScreenPointToRay (Input.mousePosition);
				var hit = new RaycastHit();
				if (Physics.Raycast(ray, out hit))
				{
					if(typingArea.transform == hit.transform)
					{
						updateRemoveTutorialHand(1f);
						typedLettersCount ++;
						// For a five-letter message, clicks one to four show prefixes with
						// progress 0.2 to 0.8, and the fifth click finishes. An empty message
						// finishes on the first click.
						if(typedLettersCount>=message.Length)
						{
							progressBar.SetProgress(1);
							hasFinishedTask = true;
							EmptyText.text = message;
							Debug.Log("has Finished social Message");
							Cleared.SetActive(true);
							SoundController.Instance.PlayClipImmediatley(SoundController.ClipName.taskComplete);
						}
						else
						{
							SoundController.Instance.PlayClipImmediatley(SoundController.ClipName.emailType);
							string newMessage = message.Substring(0,typedLettersCount);
							EmptyText.text = newMessage;
							// The cast to float keeps this from being integer division, which
							// would give 0 until the end.
							progressBar.SetProgress((float)typedLettersCount/message.Length);
						}
					}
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
			Debug.Log(" completed task "+"");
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
		typedLettersCount = 0;
		fullText.text = message;
		EmptyText.text = string.Empty;
		Cleared.SetActive(false);
		progressBar.SetProgress(0);
		// Shows the upload panel again and hides the choice panel, with state back to 0, so typing
		// stays blocked until an image is chosen.
		uploadPicturePanel.SetActive(true);
		pictureChoicePanel.SetActive(false);
		state = 0;
	}
	
	public void chooseImagePressed()
	{
		pictureChoicePanel.SetActive(false);
		uploadPicturePanel.SetActive(false);
		// An increment, not a set, so pressing more than once still leaves state nonzero.
		state ++;
	}
	public void uploadImagePressed()
	{

		// Only reveals the choice panel. Typing stays disabled until chooseImagePressed runs.
		pictureChoicePanel.SetActive(true);
	}
}
