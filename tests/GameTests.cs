/*
 * Plays sessions through Host.Command and checks both what the commands print and the scene,
 * PlayerPrefs and Time state they leave behind. The constructor clears the object list, saved
 * ints, GameManager's counter and the time scale, points Console at a StringWriter and starts the
 * host, so every test opens on MainMenu with nothing saved. That state is static and shared
 * between tests, which is why parallel runs are turned off. Play returns only the text printed
 * since it was called, so each assertion sees just its own commands.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test plays the game through host/'s commands from a fresh start, as a new install.
public class GameTests
{
	StringWriter output = new StringWriter ();

	public GameTests ()
	{
		GameObject.all.Clear ();
		PlayerPrefs.DeleteAll ();
		GameManager.Counter = 0;
		Time.timeScale = 1;
		// Set before Host.Start so that the ad load messages from the first MainMenu are captured.
		Console.SetOut (output);
		Host.Start ();
	}

	// Runs the commands and returns what they printed.
	string Play (params string[] commands)
	{
		// This is the length before the commands run; the substring from it is their output alone.
		int from = output.GetStringBuilder ().Length;
		foreach (var c in commands)
			Host.Command (c);
		return output.ToString ().Substring (from);
	}

	/// <summary>
	/// Health 0 and -5 are both expected to kill; wait 0.2 gives two more frames for the scripts to
	/// react.
	/// </summary>
	static readonly string[] KillEnemies = { "set Soldier1 currentHealth 0", "set Soldier2 currentHealth -5", "wait 0.2" };
	static GameObject Find (string name) => GameObject.Find (name);
	static GameManager Manager => UnityEngine.Object.FindObjectOfType<GameManager> ();
	static int Open (GameObject[] buttons) => buttons.Count (b => b.GetComponent<Button> ().interactable);

	[Fact]
	public void AdsLoadShowAndHide ()
	{
		Assert.Contains ("HandleAdLoaded event received.", output.ToString ());
		Assert.Contains ("HandleInterstitialLoaded event received.", output.ToString ());
		Assert.Contains ("AdMob banner hidden", Play ("call Admob HideBanner"));
		Assert.Contains ("AdMob banner shown", Play ("call Admob ShowBanner"));
		Assert.Contains ("IsInterstitialAvailable: True", Play ("call Admob IsInterstitialAvailable"));
		var shown = Play ("call Admob ShowInterstitial");
		// Expected order: the show is printed, opened and closed fire at once, then the
		// interstitial is destroyed and a new one loads.
		Assert.Contains ("AdMob interstitial shown\nHandleInterstitialOpened event received\nHandleInterstitialClosed event received\nAdMob interstitial destroyed\nHandleInterstitialLoaded event received.", shown);
	}

	[Fact]
	public void EmptyInterstitialIdFailsToLoad ()
	{
		// Setting the field with no value makes it empty, and the reload after showing is expected
		// to fail.
		Assert.Contains ("HandleInterstitialFailedToLoad event received with message", Play ("set Admob androidInterstitial", "call Admob ShowInterstitial"));
		Assert.Contains ("IsInterstitialAvailable: False", Play ("call Admob IsInterstitialAvailable"));
		Assert.Contains ("Interstitial is not ready yet.", Play ("call Admob ShowInterstitial"));
	}

	[Fact]
	public void FirstLaunchTurnsAdsOnOnce ()
	{
		// The constructor's first MainMenu load on empty PlayerPrefs is expected to set both
		// flags; reloading after clearing RemoveAds must not set it again.
		Assert.True (PlayerPrefsX.GetBool (AppConstants.IS_FIRST_TIME));
		Assert.True (PlayerPrefsX.GetBool (AppConstants.RemoveAds));
		PlayerPrefsX.SetBool (AppConstants.RemoveAds, false);
		Play ("load MainMenu");
		Assert.False (PlayerPrefsX.GetBool (AppConstants.RemoveAds));
	}

	[Fact]
	public void LevelSelectionUnlocksSavedLevels ()
	{
		PlayerPrefs.SetInt ("ShootingLevels", 2);
		PlayerPrefs.SetInt ("opl", 3);
		Play ("load LevelSelection");
		var s = UnityEngine.Object.FindObjectOfType<LevelsSceneScript> ();
		// ShootingLevels 2 opens three shooting levels and opl 3 opens four mafia levels, with the
		// Lock image hidden on the first four and shown on the fifth.
		Assert.Equal (new[] { true, true, true, false, false }, s.ShootingLevels.Select (b => b.GetComponent<Button> ().interactable));
		Assert.Equal (4, Open (s.levels));
		Assert.Equal (new[] { false, false, false, false, true }, s.levels.Take (5).Select (b => b.transform.Find ("Lock").GetComponent<Image> ().enabled));
	}

	/// <summary>
	/// In each row the open count is the saved value plus one, capped at the buttons there are:
	/// shooting 7 gives 5, and opl 9 gives all 10.
	/// </summary>
	[Theory]
	[InlineData (0, 0, 1, 1)]
	[InlineData (4, 9, 5, 10)]
	[InlineData (7, 9, 5, 10)]
	public void UnlockCounts (int shooting, int opl, int shootingOpen, int mafiaOpen)
	{
		PlayerPrefs.SetInt ("ShootingLevels", shooting);
		PlayerPrefs.SetInt ("opl", opl);
		Play ("load LevelSelection");
		var s = UnityEngine.Object.FindObjectOfType<LevelsSceneScript> ();
		Assert.Equal (shootingOpen, Open (s.ShootingLevels));
		Assert.Equal (mafiaOpen, Open (s.levels));
	}

	[Fact]
	public void LockedLevelButtonDoesNothing ()
	{
		// Level2 starts locked, so the host refuses the click and no load happens.
		Assert.Contains ("Level2 can't be clicked", Play ("load LevelSelection", "click Mafia", "click Level2"));
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectionNavigates ()
	{
		Play ("load LevelSelection", "click Mafia");
		var s = UnityEngine.Object.FindObjectOfType<LevelsSceneScript> ();
		Assert.True (s.mafiaMode.activeSelf && !s.ShotingMode.activeSelf);
		Play ("click Shooting");
		Assert.True (!s.mafiaMode.activeSelf && s.ShotingMode.activeSelf);
		Play ("click ModeBack");
		Assert.False (s.mafiaMode.activeSelf || s.ShotingMode.activeSelf);
		Play ("click Mafia", "click Level1");
		Assert.True (s.Loading.activeSelf);
		Assert.Equal (1, Application.loadedLevel);
		Play ("load LevelSelection", "click Shooting", "click Level11");
		Assert.Equal ("Level11", Application.loadedLevelName);
		Play ("load LevelSelection", "key Escape");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		// The ad prints before Loaded because Frame carries out the load at its end.
		Assert.Contains ("Unity video ad shown\nLoaded MainMenu", Play ("load LevelSelection", "click Back"));
	}

	[Fact]
	public void AdsOnlyWhileRemoveAdsIsOn ()
	{
		PlayerPrefsX.SetBool (AppConstants.RemoveAds, false);
		// With RemoveAds off, no exit path prints an ad and the ad counter never moves.
		var played = Play ("load LevelSelection", "click Back", "load Level1", "enter GameOver", "click Replay", "load Level1", "enter GameOver", "click Menu");
		Assert.DoesNotContain ("ad shown", played);
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Assert.Equal (0, GameManager.Counter);
	}

	[Fact]
	public void ClockCountsDownAndFails ()
	{
		// Set to 0 first, to check that loading a level puts the time scale back to 1.
		Time.timeScale = 0;
		Assert.Contains ("AdMob banner shown", Play ("load Level11"));
		Assert.Equal (1, Time.timeScale);
		Assert.True (Find ("HeadShots").activeSelf && Find ("BodyShots").activeSelf);
		// After twenty frames of 0.1 s, the clock text is expected to read 98.
		Play ("wait 2");
		Assert.Equal ("98", Find ("Time").GetComponent<Text> ().text);
		Assert.Contains ("TimeStops", Play ("set GameManager StopTime true", "wait 1"));
		Assert.Equal ("98", Find ("Time").GetComponent<Text> ().text);
		// With half a second left, ten frames run the clock out: time stops, GameOver shows and
		// the gameplay audio goes off.
		Play ("set GameManager StopTime false", "set GameManager time 0.5", "wait 1");
		Assert.Equal (0, Time.timeScale);
		Assert.True (Manager.GameOver.activeSelf);
		Assert.False (Find ("GamePlay").GetComponent<AudioSource> ().enabled);
	}

	[Fact]
	public void PassingSavesProgress ()
	{
		Play (new[] { "load Level3" }.Concat (KillEnemies).Append ("enter Finish").ToArray ());
		Assert.Equal (3, PlayerPrefs.GetInt ("opl"));
		Assert.True (Manager.GameComplete.activeSelf);
		Assert.False (Find ("GamePlay").GetComponent<AudioSource> ().enabled);
		Assert.Equal (0, Time.timeScale);
		Play (new[] { "load Level11" }.Concat (KillEnemies).Append ("enter Finish").ToArray ());
		Assert.Equal (1, PlayerPrefs.GetInt ("ShootingLevels"));
		Assert.True (Manager.GameComplete.activeSelf);
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void OplSavesOncePerLoadNeverLowerNorForLevel10 ()
	{
		// Dia_pass saves opl once per load: after a reset to 0 a second pass leaves 0, a lower
		// level never lowers 5, and Level10 also leaves it at 5.
		Play ("load Level3", "call GameManager Dia_pass");
		PlayerPrefs.SetInt ("opl", 0);
		Play ("call GameManager Dia_pass");
		Assert.Equal (0, PlayerPrefs.GetInt ("opl"));
		PlayerPrefs.SetInt ("opl", 5);
		Play ("load Level3", "call GameManager Dia_pass");
		Assert.Equal (5, PlayerPrefs.GetInt ("opl"));
		Play ("load Level10", "call GameManager Dia_pass");
		Assert.Equal (5, PlayerPrefs.GetInt ("opl"));
	}

	[Fact]
	public void ShootingCountStopsAtFive ()
	{
		PlayerPrefs.SetInt ("ShootingLevels", 4);
		// From 4, the first pass saves 5 and the second keeps it there.
		Play ("load Level12", "call GameManager Dia_pass", "load Level12", "call GameManager Dia_pass");
		Assert.Equal (5, PlayerPrefs.GetInt ("ShootingLevels"));
	}

	[Fact]
	public void PauseAndResume ()
	{
		Play ("load Level1", "wait 1", "click Pause");
		Assert.Equal (0, Time.timeScale);
		Assert.True (Find ("PausePanel").activeSelf);
		var time = Find ("Time").GetComponent<Text> ().text;
		// With timeScale 0 each frame's deltaTime is 0, so two seconds leave the clock unchanged.
		Play ("wait 2");
		Assert.Equal (time, Find ("Time").GetComponent<Text> ().text);
		Play ("click Resume");
		Assert.Equal (1, Time.timeScale);
		// Find sees only active objects, so null means the panel was hidden.
		Assert.Null (Find ("PausePanel"));
	}

	[Fact]
	public void LeavingALevel ()
	{
		Assert.Contains ("Unity video ad shown\nLoaded MainMenu", Play ("load Level1", "click Pause", "click Exit"));
		Assert.Contains ("Unity video ad shown\nLoaded MainMenu", Play ("load Level1", "enter GameOver", "click Menu"));
		Assert.Contains ("Unity video ad shown\nLoaded LevelSelection", Play ("load Level1", "enter GameOver", "click Replay"));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void ReplayRotatesAdsAndStartsAgain ()
	{
		// Replays are expected to rotate ads: Unity video, AdMob, Chartboost caching, Unity video,
		// nothing asserted on the fifth, then the cached Chartboost ad shown.
		string[] replay = { "load Level1", "enter GameOver", "click Replay" };
		Assert.Contains ("Unity video ad shown", Play (replay));
		Assert.Contains ("AdMob interstitial shown", Play (replay));
		Assert.Contains ("Chartboost interstitial cached", Play (replay));
		Assert.Contains ("Unity video ad shown", Play (replay));
		Play (replay);
		Assert.Contains ("Chartboost interstitial shown", Play (replay));
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void ShotCountersShow ()
	{
		Play ("load Level11", "set GameManager headshotcounter 3", "set GameManager bodyshotcounter 2");
		Assert.Equal ("3", Find ("HeadShots").transform.GetChild (0).GetComponent<Text> ().text);
		Assert.Equal ("2", Find ("BodyShots").transform.GetChild (0).GetComponent<Text> ().text);
	}

	[Fact]
	public void PlayerContacts ()
	{
		// enter and exit reach the Player's trigger methods through SendMessage; a null Find means
		// the button was hidden again.
		Play ("load Level1", "enter LadderTrigger");
		Assert.NotNull (Find ("LadderButton"));
		Play ("exit LadderTrigger");
		Assert.Null (Find ("LadderButton"));
		var animator = Find ("Player").GetComponent<Animator> ();
		Play ("stay Swim");
		Assert.Equal ("Swimming", animator.runtimeAnimatorController.name);
		Play ("stay NoWater");
		Assert.Equal ("Default", animator.runtimeAnimatorController.name);
		Play ("enter GameOver");
		Assert.True (Manager.GameOver.activeSelf);
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void EnemiesOpenTheFinish ()
	{
		// While Soldier2 lives the Finish collider stays off, so the host reports no contact and
		// the level is not completed.
		Play ("load Level1", "set Soldier1 currentHealth 0", "wait 0.2");
		Assert.Null (Find ("Enemy1"));
		Assert.False (Find ("Finish").GetComponent<BoxCollider> ().enabled);
		Assert.Contains ("No contact with Finish", Play ("enter Finish"));
		Assert.False (Manager.GameComplete.activeSelf);
		Play ("set Soldier2 currentHealth -5", "wait 0.2");
		Assert.True (Find ("Finish").GetComponent<BoxCollider> ().enabled);
		Assert.NotNull (Find ("Particles"));
		Play ("enter Finish");
		Assert.True (Manager.GameComplete.activeSelf);
	}
}
