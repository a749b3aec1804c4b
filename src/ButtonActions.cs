/*
 * Handles UI buttons, which mostly write PlayerPrefs and then load the "Loading" scene after
 * putting the target scene name in the static Loading.Levelname. Level button N sets CurrentLevel
 * and PlayerHealth to N and EnemyBulletHitPlayerHealth to 1000, but only if TotalLevelsUnlocked is
 * at least N. BulletHit and CarCollidedCheck then count PlayerHealth down to 1, one destroyed
 * enemy at a time, to finish the level. The store buttons start Prime31 Google Play purchases and
 * queries, whose results AndroidInApps turns into PlayerPrefs values.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Prime31;
using UnityEngine.UI;


public class ButtonActions : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	

	}
	public void MenuPlay()
	{
		// Every navigation handler here sets Loading.Levelname first and then loads "Loading"; the
		// name has to be in place before the scene change.
		Loading.Levelname="LevelSelection";
		SceneManager.LoadScene("Loading");
	}

	public void Home()
	{
		Loading.Levelname="Menu1";
		SceneManager.LoadScene("Loading");
	}

	public void MoreGames()
	{
		GameConfigs.mee.ShowMoreGames ();
		Debug.Log ("MoreGames");
	}
	public void About()
	{
		Debug.Log ("About");
	}

	public void Store()
	{
		Loading.Levelname="Store";
		SceneManager.LoadScene("Loading");
	}

	public void Options()
	{
		Loading.Levelname="Options";
		SceneManager.LoadScene("Loading");
		Debug.Log ("options");
	}

	public void Steering()
	{
		// Steering stores 1 under Controll and stays on the current scene, while Arrows stores 0
		// and returns to Menu1.
		PlayerPrefs.SetInt ("Controll", 1);

	}

	public void Arrows()
	{
		PlayerPrefs.SetInt ("Controll", 0);
		Loading.Levelname = "Menu1";
		SceneManager.LoadScene("Loading");
	}


	public void Music()
	{
		// SoundValue flips between 1 and 0. A missing key reads as 0, so the first press turns
		// music on. Both branches need an active object named "MusicText" with a Text component.
		if (PlayerPrefs.GetInt ("SoundValue") == 1) {
			PlayerPrefs.SetInt ("SoundValue", 0);
			// AudioListener.volume is global, so this silences all audio, not only music.
			AudioListener.volume = 0;
			Text MusicTextPage = GameObject.Find ("MusicText").GetComponent<Text> ();
			MusicTextPage.text = "Music Off";

		} else {
			PlayerPrefs.SetInt ("SoundValue", 1);
			AudioListener.volume = 1;
			Text MusicTextPage = GameObject.Find ("MusicText").GetComponent<Text> ();
			MusicTextPage.text = "Music On";
		}


	}
	/// <summary>
	/// Level1 has no unlock check, so it opens even when TotalLevelsUnlocked is 0 or missing.
	/// </summary>
	public void Level1()
	{Debug.Log("levels="+PlayerPrefs.GetInt ("TotalLevelsUnlocked"));
		
			PlayerPrefs.SetInt ("CurrentLevel", 1);
		// The number of enemies to destroy equals the level number: level 4 completes on the
		// fourth counted hit.
		PlayerPrefs.SetInt ("PlayerHealth", 1);
		// Every level start and Retry reset this to 1000.
		PlayerPrefs.SetInt ("EnemyBulletHitPlayerHealth", 1000);
		Loading.Levelname = "MainLevel";
		SceneManager.LoadScene ("Loading");
	}
	public void Level2()
	{Debug.Log("levels="+PlayerPrefs.GetInt ("TotalLevelsUnlocked"));
		// A locked level leaves the button doing nothing: no message and no scene load.
		if(PlayerPrefs.GetInt("TotalLevelsUnlocked")>=2)
		{
		PlayerPrefs.SetInt ("CurrentLevel", 2);
		PlayerPrefs.SetInt ("PlayerHealth", 2);
			PlayerPrefs.SetInt ("EnemyBulletHitPlayerHealth", 1000);
			Loading.Levelname = "MainLevel";
		SceneManager.LoadScene ("Loading");
		}
	}
	public void Level3()
	{
		if(PlayerPrefs.GetInt("TotalLevelsUnlocked")>=3)
		{
		PlayerPrefs.SetInt ("CurrentLevel", 3);
		PlayerPrefs.SetInt ("PlayerHealth", 3);
			PlayerPrefs.SetInt ("EnemyBulletHitPlayerHealth", 1000);
			Loading.Levelname = "MainLevel";
		SceneManager.LoadScene ("Loading");
		}
	}
	public void Level4()
	{
		if(PlayerPrefs.GetInt("TotalLevelsUnlocked")>=4)
		{
		PlayerPrefs.SetInt ("CurrentLevel", 4);
		PlayerPrefs.SetInt ("PlayerHealth", 4);
			PlayerPrefs.SetInt ("EnemyBulletHitPlayerHealth", 1000);
			Loading.Levelname = "MainLevel";
		SceneManager.LoadScene ("Loading");
		}
	}
	public void Level5()
	{
		if(PlayerPrefs.GetInt("TotalLevelsUnlocked")>=5)
		{
		PlayerPrefs.SetInt ("CurrentLevel", 5);
		PlayerPrefs.SetInt ("PlayerHealth", 5);
			PlayerPrefs.SetInt ("EnemyBulletHitPlayerHealth", 1000);
			Loading.Levelname = "MainLevel";
		SceneManager.LoadScene ("Loading");
		}
	}
	public void Level6()
	{
		if(PlayerPrefs.GetInt("TotalLevelsUnlocked")>=6)
		{
		PlayerPrefs.SetInt ("CurrentLevel", 6);
		PlayerPrefs.SetInt ("PlayerHealth", 6);
			PlayerPrefs.SetInt ("EnemyBulletHitPlayerHealth", 1000);
			Loading.Levelname = "MainLevel";
		SceneManager.LoadScene ("Loading");
		}
	}
	public void Level7()
	{
		if(PlayerPrefs.GetInt("TotalLevelsUnlocked")>=7)
		{
		PlayerPrefs.SetInt ("CurrentLevel", 7);
		PlayerPrefs.SetInt ("PlayerHealth", 7);
			PlayerPrefs.SetInt ("EnemyBulletHitPlayerHealth", 1000);
			Loading.Levelname = "MainLevel";
		SceneManager.LoadScene ("Loading");
		}
	}
	public void Level8()
	{
		if (PlayerPrefs.GetInt ("TotalLevelsUnlocked") >= 8) {
			// The only difference from the other level buttons is this log line.
			Debug.Log ("entered if");
			PlayerPrefs.SetInt ("CurrentLevel", 8);
			PlayerPrefs.SetInt ("PlayerHealth", 8);
			PlayerPrefs.SetInt ("EnemyBulletHitPlayerHealth", 1000);
			Loading.Levelname = "MainLevel";
			SceneManager.LoadScene ("Loading");
		}
	}
	public void Level9()
	{
		if(PlayerPrefs.GetInt("TotalLevelsUnlocked")>=9)
		{
		PlayerPrefs.SetInt ("CurrentLevel", 9);
		PlayerPrefs.SetInt ("PlayerHealth", 9);
			PlayerPrefs.SetInt ("EnemyBulletHitPlayerHealth", 1000);
			Loading.Levelname = "MainLevel";
		SceneManager.LoadScene ("Loading");
		}
	}
	public void Level10()
	{
		if(PlayerPrefs.GetInt("TotalLevelsUnlocked")>=10)
		{
		PlayerPrefs.SetInt ("CurrentLevel", 10);
		PlayerPrefs.SetInt ("PlayerHealth", 10);
			PlayerPrefs.SetInt ("EnemyBulletHitPlayerHealth", 1000);
			Loading.Levelname = "MainLevel";
		SceneManager.LoadScene ("Loading");
		}
	}
	public void Level11()
	{
		if(PlayerPrefs.GetInt("TotalLevelsUnlocked")>=11)
		{
		PlayerPrefs.SetInt ("CurrentLevel", 11);
		PlayerPrefs.SetInt ("PlayerHealth", 11);
			PlayerPrefs.SetInt ("EnemyBulletHitPlayerHealth", 1000);
			Loading.Levelname = "MainLevel";
		SceneManager.LoadScene ("Loading");
		}
	}
	public void Level12()
	{
		if(PlayerPrefs.GetInt("TotalLevelsUnlocked")>=12)
		{
		PlayerPrefs.SetInt ("CurrentLevel", 12);
		PlayerPrefs.SetInt ("PlayerHealth", 12);
			PlayerPrefs.SetInt ("EnemyBulletHitPlayerHealth", 1000);
			Loading.Levelname = "MainLevel";
		SceneManager.LoadScene ("Loading");
		}
	}
	public void Level13()
	{
		if(PlayerPrefs.GetInt("TotalLevelsUnlocked")>=13)
		{
		PlayerPrefs.SetInt ("CurrentLevel", 13);
		PlayerPrefs.SetInt ("PlayerHealth", 13);
			PlayerPrefs.SetInt ("EnemyBulletHitPlayerHealth", 1000);
			Loading.Levelname = "MainLevel";
		SceneManager.LoadScene ("Loading");
		}
	}
	public void Level14()
	{
		if(PlayerPrefs.GetInt("TotalLevelsUnlocked")>=14)
		{
		PlayerPrefs.SetInt ("CurrentLevel", 14);
		PlayerPrefs.SetInt ("PlayerHealth", 14);
			PlayerPrefs.SetInt ("EnemyBulletHitPlayerHealth", 1000);
			Loading.Levelname = "MainLevel";
		SceneManager.LoadScene ("Loading");
		}
	}
	public void Level15()
	{
		// 15 is the highest gate, which is exactly the value the unlock purchase stores.
		if(PlayerPrefs.GetInt("TotalLevelsUnlocked")>=15)
		{PlayerPrefs.SetInt ("CurrentLevel", 15);
		PlayerPrefs.SetInt ("PlayerHealth", 15);
			PlayerPrefs.SetInt ("EnemyBulletHitPlayerHealth", 1000);
			Loading.Levelname = "MainLevel";
		SceneManager.LoadScene ("Loading");
		}
	}

	public void Next()
	{
		PlayerPrefs.SetInt ("fromlevelcomp", 1);
		Loading.Levelname = "Menu1";
		SceneManager.LoadScene ("Loading");
	}

	public void Retry ()
	{
		PlayerPrefs.SetInt ("EnemyBulletHitPlayerHealth", 1000);
		// Retry restores PlayerHealth from the stored CurrentLevel, so the enemy count restarts
		// for the same level.
		PlayerPrefs.SetInt ("PlayerHealth", PlayerPrefs.GetInt ("CurrentLevel"));
		Loading.Levelname = "MainLevel";
		SceneManager.LoadScene ("Loading");
	}

	public void UnlockAllLevels()
	{
		// The result arrives through GoogleIABManager events that AndroidInApps subscribes to;
		// nothing is granted here.
		GoogleIAB.purchaseProduct("com.flying.robot.car.game.flight.drive.unlocklevels");
		Debug.Log ("Unlock All Levels");
	}
	public void NoAds()
	{
		GoogleIAB.purchaseProduct("com.flying.robot.car.game.flight.drive.noads");
		Debug.Log ("No Ads here");
	}

	public void Restore()
	{
		var skus = new string[] { "com.flying.robot.car.game.flight.drive.noads", "com.flying.robot.car.game.flight.drive.unlocklevels" };
		// Restore asks for owned products, and AndroidInApps' queryInventorySucceededEvent applies
		// them again.
		GoogleIAB.queryInventory( skus );
		Debug.Log ("Restore here");

	}


	public void QuitYes()
	{Time.timeScale=1f;
		Application.Quit ();
	}

	public void QuitNo()
	{Time.timeScale=1f;
		// GameObject.Find returns only active objects, so this works only while the quit page is
		// showing.
		GameObject QuitPage=GameObject.Find("QuitPage");
		QuitPage.SetActive (false);
	}
}
