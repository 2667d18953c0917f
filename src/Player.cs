/*
 * Reacts to trigger contacts. "GameOver" and "Finish" end the level through GameManager,
 * "LadderTrigger" shows the ladder button while the player is inside it, and "Swim" or "NoWater"
 * volumes swap the Animator controller.
 */
using UnityEngine;

public class Player : MonoBehaviour
{

	public RuntimeAnimatorController SwimmingController;
	public RuntimeAnimatorController DefaultAnimator;
	public GameObject ladderButton;

	GameManager Gm;

	GameObject playerObject;

	public GameObject SwimPosition;

	void Awake ()
	{
		// Looked up in Awake so that it is set before any trigger callback. The scene needs a
		// GameManager.
		Gm = FindObjectOfType<GameManager> ();
	}

	// Use this for initialization
	void Start ()
	{
		// Replaces the value set in the inspector with the Animator's starting controller, so that
		// NoWater restores that controller.
		DefaultAnimator = gameObject.GetComponent<Animator> ().runtimeAnimatorController;
		playerObject = gameObject;
	}

	void Update ()
	{
	
	}

	void OnTriggerEnter (Collider col)
	{

		if (col.gameObject.tag == "GameOver") {
			Gm.Dia_fail ();
			print ("baby you are down down ! \n Game Over");
		}
		if (col.gameObject.tag == "Finish") {
			// Dia_pass saves progress only once per scene load, so repeated Finish contacts do not
			// save again.
			Gm.Dia_pass ();
			print ("Oey Yeah baby you did it ! \n Game Complete");
		}

		if (col.gameObject.tag == "LadderTrigger") {
			ladderButton.SetActive (true);
		}


	}

	void OnTriggerExit (Collider col)
	{
	
		if (col.gameObject.tag == "LadderTrigger") {
			ladderButton.SetActive (false);
		}
	}

	void OnTriggerStay (Collider col)
	{

		// Runs on every physics step inside the volume, so the controller is reassigned over and
		// over.
		if (col.gameObject.tag == "Swim") {
			gameObject.GetComponent<Animator> ().runtimeAnimatorController = SwimmingController;
			print ("Oey Yeah baby Its cool I am swimming");
		}
		if (col.gameObject.tag == "NoWater") {
			gameObject.GetComponent<Animator> ().runtimeAnimatorController = DefaultAnimator;
			print ("Oey Yeah baby Its cool I am Rulling");
		}

			

	}

	void Setplayerpos(){

	}
		
}
