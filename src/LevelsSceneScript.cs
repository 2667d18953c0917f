/*
 * Level selection screen. On Start it unlocks buttons from the progress that GameManager.Dia_pass
 * saved to PlayerPrefs. Its public methods are button handlers that load a scene or switch between
 * the two mode panels. Mafia levels use "opl", the highest passed build index, and shooting levels
 * use the "ShootingLevels" count. Level1 to Level10 load by build index, and Level11 to Level15
 * load by scene name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class LevelsSceneScript : MonoBehaviour {

	public GameObject[] levels;
	public GameObject Loading;
	public GameObject[] ShootingLevels;
	public GameObject mafiaMode;
	public GameObject ShotingMode;

	void Start(){
		// A stored count n unlocks buttons 0 to n, up to five. For example, 2 unlocks indexes 0, 1
		// and 2, and 5 or more unlocks all five. A missing key reads as 0, which unlocks only the
		// first button.
		if (PlayerPrefs.GetInt ("ShootingLevels") == 0) {
			ShootingLevels [0].gameObject.GetComponent<Button> ().interactable = true;
		} else if (PlayerPrefs.GetInt ("ShootingLevels") == 1) {
			ShootingLevels [0].gameObject.GetComponent<Button> ().interactable = true;
			ShootingLevels [1].gameObject.GetComponent<Button> ().interactable = true;

		} else if (PlayerPrefs.GetInt ("ShootingLevels") == 2) {
			ShootingLevels [0].gameObject.GetComponent<Button> ().interactable = true;
			ShootingLevels [1].gameObject.GetComponent<Button> ().interactable = true;
			ShootingLevels [2].gameObject.GetComponent<Button> ().interactable = true;
		
		} else if (PlayerPrefs.GetInt ("ShootingLevels") == 3) {
			ShootingLevels [0].gameObject.GetComponent<Button> ().interactable = true;
			ShootingLevels [1].gameObject.GetComponent<Button> ().interactable = true;
			ShootingLevels [2].gameObject.GetComponent<Button> ().interactable = true;
			ShootingLevels [3].gameObject.GetComponent<Button> ().interactable = true;
		
		} else if (PlayerPrefs.GetInt ("ShootingLevels") == 4) {
			ShootingLevels [0].gameObject.GetComponent<Button> ().interactable = true;
			ShootingLevels [1].gameObject.GetComponent<Button> ().interactable = true;
			ShootingLevels [2].gameObject.GetComponent<Button> ().interactable = true;
			ShootingLevels [3].gameObject.GetComponent<Button> ().interactable = true;
			ShootingLevels [4].gameObject.GetComponent<Button> ().interactable = true;
		} else if (PlayerPrefs.GetInt ("ShootingLevels") >= 5) {	
			ShootingLevels [0].gameObject.GetComponent<Button> ().interactable = true;
			ShootingLevels [1].gameObject.GetComponent<Button> ().interactable = true;
			ShootingLevels [2].gameObject.GetComponent<Button> ().interactable = true;
			ShootingLevels [3].gameObject.GetComponent<Button> ().interactable = true;
			ShootingLevels [4].gameObject.GetComponent<Button> ().interactable = true;
		}

		// The loop is inclusive, so opl 3 unlocks levels[0] to levels[3]. The levels array must
		// hold at least opl+1 entries, and each entry needs a child named "Lock" that has an
		// Image.
		int opl = PlayerPrefs.GetInt ("opl");
		for (int i = 0; i <= opl; i++) {
			levels[i].GetComponent<Button>().interactable = true;
			levels[i].transform.Find("Lock").GetComponent<Image>().enabled=false;
		}
	}
	void Update () {
		// The hardware back key on Android arrives as Escape, so it also returns to the main menu.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel ("MainMenu");
		}
	}

	public void Level1(){
		Application.LoadLevel (1);
		Loading.SetActive (true);
	}
	public void Level2(){
		Application.LoadLevel (2);
		Loading.SetActive (true);
	}
	public void Level3(){
		Application.LoadLevel (3);
		Loading.SetActive (true);
	}
	public void Level4(){
		Application.LoadLevel (4);
		Loading.SetActive (true);
	}
	public void Level5(){
		Application.LoadLevel (5);
		Loading.SetActive (true);
	}
	public void Level6(){
		Application.LoadLevel (6);
		Loading.SetActive (true);
	}
	public void Level7(){
		Application.LoadLevel (7);
		Loading.SetActive (true);
	}
	public void Level8(){
		Application.LoadLevel (8);
		Loading.SetActive (true);
	}
	public void Level9(){
		Application.LoadLevel (9);
		Loading.SetActive (true);
	}
	public void Level10(){
		Application.LoadLevel (10);
		Loading.SetActive (true);
	}
	public void Level11(){
		Application.LoadLevel ("Level11");
		Loading.SetActive (true);
	}
	public void Level12(){
		Application.LoadLevel ("Level12");
		Loading.SetActive (true);
	}
	public void Level13(){
		Application.LoadLevel ("Level13");
		Loading.SetActive (true);
	}
	public void Level14(){
		Application.LoadLevel ("Level14");
		Loading.SetActive (true);
	}
	public void Level15(){
		Application.LoadLevel ("Level15");
		Loading.SetActive (true);
	}

	public void Back(){
		// Uses the same rule as GameManager: an ad plays only when the RemoveAds flag is true and
		// an ad is ready.
		if (PlayerPrefsX.GetBool (AppConstants.RemoveAds) && Advertisement.IsReady ())
			Advertisement.Show ();
		Application.LoadLevel ("MainMenu");
	}
		
		
	/// <summary>
	/// These three handlers keep at most one mode panel active, and backtoModeSelection hides both.
	/// </summary>
	public void OpenMafialevels(){

		mafiaMode.SetActive (true);
		ShotingMode.SetActive (false);
	}

	public void OpenShootinglevels(){
		mafiaMode.SetActive (false);
		ShotingMode.SetActive (true);
	}
	public void backtoModeSelection(){
		mafiaMode.SetActive (false);
		ShotingMode.SetActive (false);
	}
}
