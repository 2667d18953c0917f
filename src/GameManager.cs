/*
 * Runs a level's countdown, its shot counters and its end panels, and pauses play by setting
 * Time.timeScale to 0. Player triggers call Dia_fail and Dia_pass. Dia_pass saves progress to
 * PlayerPrefs, either the "ShootingLevels" count or "opl", and the level selection screen reads
 * these to unlock buttons. The exit, replay and menu buttons restore the time scale, may show an
 * ad depending on the RemoveAds flag, and then load another scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using ChartboostSDK;

public class GameManager : MonoBehaviour {

	public GameObject GameOver;
	public GameObject GameComplete;
	public GameObject PausePanel;
	/// <summary>
	/// Static, so its value survives scene loads and carries ReplayBtn's ad rotation from one
	/// replay to the next.
	/// </summary>
	public static int Counter;

	public float time=100f;
	public Text TimeString;
	public bool StopTime;

	/// <summary>
	/// Cap on the stored "ShootingLevels" count: once the count reaches 5, Dia_pass stops raising
	/// it.
	/// </summary>
	private int Slevels=5;
	private int progressSaved;

	public Text HeadShotText;
	public Text BodyShotText;

	public bool ShootingLevels;
	public int headshotcounter;
	public int bodyshotcounter;
	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
		// Needs an object tagged "Admob" with an AdmobAds component whose Start has already
		// created the banner.
		GameObject.FindGameObjectWithTag ("Admob").GetComponent<AdmobAds> ().bannerView.Show ();
		if (ShootingLevels) {
			HeadShotText.gameObject.SetActive (true);
			BodyShotText.gameObject.SetActive (true);
		}

	}
	
	// Update is called once per frame
	void Update () {
		// The number label is the first child of each shot text object.
		HeadShotText.gameObject.transform.GetChild (0).gameObject.GetComponent<Text> ().text = headshotcounter.ToString();
		BodyShotText.gameObject.transform.GetChild (0).gameObject.GetComponent<Text> ().text = bodyshotcounter.ToString();

		// The countdown runs only while StopTime is false. For example, 100 falls by about 0.0167
		// a frame at 60 fps, and the label shows the rounded value.
		if (time > 0) {
			if (StopTime) {
				print ("TimeStops");
			} else {
				TimeString.text = "" + Mathf.Round (time);
				time -= Time.deltaTime;
			}
		}

		// time is never reset here, so once it reaches 0 Dia_fail runs again on every later frame.
		if(time<=0){
			Dia_fail ();
		}
	
	}

	public void PauseBtn(){
		Time.timeScale = 0;
		PausePanel.SetActive (true);
	}

	public void Dia_fail(){
		Time.timeScale = 0;
		GameOver.SetActive (true);
		GameObject.Find ("GamePlay").GetComponent<AudioSource> ().enabled = false;
	}

	public void Dia_pass(){
		if(ShootingLevels){

			if (PlayerPrefs.GetInt ("ShootingLevels") != Slevels) {
				PlayerPrefs.SetInt ("ShootingLevels", PlayerPrefs.GetInt ("ShootingLevels") + 1);
			}
			GameComplete.SetActive (true);
			GameObject.Find ("GamePlay").GetComponent<AudioSource> ().enabled = false;
			Time.timeScale = 0;
			print ("MissionCompleteShooting");
		}else{
			GameComplete.SetActive (true);
			// progressSaved allows one save per scene load. opl holds the highest passed
			// build index and never decreases. Level10 does not raise it.
			if (progressSaved==0) {
				if (Application.loadedLevelName != ("Level10")) {

					// Example: passing build index 4 with opl 2 stores 4, and passing index 1
					// afterwards leaves it at 4.
					if (PlayerPrefs.GetInt ("opl") < Application.loadedLevel) {
						PlayerPrefs.SetInt ("opl", Application.loadedLevel);
					}
				}
				progressSaved = 1;
			}
			GameObject.Find ("GamePlay").GetComponent<AudioSource> ().enabled = false;
			Time.timeScale = 0;
		}
	}
		
	public void ResumeBtn(){
		Time.timeScale = 1;
		PausePanel.SetActive (false);
	}
	public void ExitBtn(){
		Time.timeScale = 1;

		// An ad plays only when the RemoveAds flag is true and Unity Ads has one ready. The scene
		// loads either way.
		if (PlayerPrefsX.GetBool (AppConstants.RemoveAds) && Advertisement.IsReady ())
			Advertisement.Show ();

		Application.LoadLevel ("MainMenu");

	}
	public void ReplayBtn(){
		if (PlayerPrefsX.GetBool (AppConstants.RemoveAds)) {


			// Each replay moves to the next network in turn: Unity Ads, then the AdMob
			// interstitial, then Chartboost, then back to Unity Ads. The counter advances even
			// when no ad was ready. If Chartboost has nothing cached, it caches an ad for a later
			// cycle.
			if (Counter == 0) {
				if (Advertisement.IsReady ())
					Advertisement.Show ();
				Counter++;

			} else if (Counter == 1) {
				GameObject.FindGameObjectWithTag ("Admob").GetComponent<AdmobAds> ().ShowInterstitial ();
				Counter++;
			} else if (Counter == 2) {
				if (Chartboost.hasInterstitial (CBLocation.Default))
					Chartboost.showInterstitial (CBLocation.Default);
				else
					Chartboost.cacheInterstitial (CBLocation.Default);
				Counter = 0;
			}
		}
		// The time scale carries over between scenes, so it is set back to 1 here after a pause or
		// end panel set it to 0.
		Time.timeScale = 1;
		Application.LoadLevel ("LevelSelection");

	}
	public void MainMenuBtn(){
		Time.timeScale = 1;

		if (PlayerPrefsX.GetBool (AppConstants.RemoveAds) && Advertisement.IsReady ())
			Advertisement.Show ();
		
		Application.LoadLevel ("MainMenu");
	}
}
