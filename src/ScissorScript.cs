/*
 * Plays a cutting animation only while the pointer is over the scissors. It pauses the animation
 * by setting speed to 0 rather than stopping it, so progress is kept between hovers. The cut
 * counts as finished once the clip is within 0.1 s of its end; after that, hasFinished returns
 * true and polling stops until resetScissors.
 */
using UnityEngine;

public class ScissorScript : MonoBehaviour {

	Animation cuttingAnimation;
	private bool finishedAnimation ;

	public string scissorsAnimName ;

	// Use this for initialization
	void Start () {

		cuttingAnimation =  gameObject.GetComponent<Animation>();

	
		cuttingAnimation.animation.Play(scissorsAnimName);
	}
	
	// Update is called once per frame
	void Update () {


		if(!finishedAnimation)
		{
			checkIfScissorsIsPressed();
		}

	}

	void checkIfScissorsIsPressed()
	{
		
		// The ray is cast from the pointer every frame, whether or not a button is held.
		Ray ray = Camera.main.camera.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit = new RaycastHit();
		if(Physics.Raycast(ray, out hit) )
		{
			print ("hit scissors");
			if(gameObject.transform == hit.transform)
			{
				playScissorsAnimation();
			}else
			{
				stopScissorsAnimation();
			}
		}else
		{
			stopScissorsAnimation();
		}

		// For a clip 1.0 s long, finished is set once time reaches 0.9 s.
		if(cuttingAnimation[scissorsAnimName].time >= cuttingAnimation[scissorsAnimName].length - 0.1f)
		{
			print ("scissors animation ended time" + cuttingAnimation[scissorsAnimName].time + ", length =" + cuttingAnimation[scissorsAnimName].length);
			finishedAnimation = true;
		}
	}


	private void playScissorsAnimation()
	{
		print ("play  scissors" + cuttingAnimation[scissorsAnimName].speed + "name " +cuttingAnimation[scissorsAnimName].name );
		cuttingAnimation[scissorsAnimName].speed = 1;
	}

	private void stopScissorsAnimation()
	{
		print ("stop scissors");
		cuttingAnimation[scissorsAnimName].speed = 0;
	}

	public bool hasFinished()
	{
		return finishedAnimation;
	}

	public void resetScissors()
	{
		print ("reset scissors");
		cuttingAnimation = gameObject.GetComponent<Animation>();
		// Rewinding sets the clip back to its start, so the hover-driven cut begins again.
		cuttingAnimation.Rewind();

		gameObject.SetActive (true ); 
		finishedAnimation = false;
		
		if(!cuttingAnimation.animation.isPlaying)
		{
			print ("replay Animation");
			cuttingAnimation.animation.Play(scissorsAnimName);
		}
	}

}
