/*
 * Checks the menu scenes through Play: moves through the Loading scene, level choice and retry,
 * locked levels, the music and control settings, store purchases and restores marked through
 * GoogleIAB, ad setup, and the options page's pop-in and Escape handling. Results are read from
 * the scene name, PlayerPrefs keys, printed output, and named objects' transforms and components.
 */
using System.Text.RegularExpressions;
using Prime31;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Product ids passed to GoogleIAB.MarkBoughtForTest; the tests expect them to set NoAdsBuy and
	/// to set TotalLevelsUnlocked to 15.
	/// </summary>
	const string NoAds = "com.flying.robot.car.game.flight.drive.noads";
	const string UnlockLevels = "com.flying.robot.car.game.flight.drive.unlocklevels";

	[Fact]
	public void MenuButtonsGoThroughLoadingToTheirScene ()
	{
		// Start returns only what the MenuPlay press printed, the Loading scene and then
		// LevelSelection; "\r" is removed so the check holds with either line ending.
		Assert.Equal ("scene Loading\nscene LevelSelection\n", Play.Start ("press MenuPlay").Replace ("\r", ""));
		// Each button is pressed from the scene the one before it opened.
		foreach (var (button, scene) in new[] { ("Home", "Menu1"), ("Store", "Store"), ("Options", "Options"), ("Next", "Menu1") }) {
			Play.Run ("press " + button);
			Assert.Equal (scene, Play.Scene);
		}
		Assert.Equal (1, PlayerPrefs.GetInt ("fromlevelcomp"));
	}

	[Fact]
	public void LevelButtonSetsTheLevelAndRetryReplaysIt ()
	{
		Play.Start ("press MenuPlay", "press Level1");
		Assert.Equal ("MainLevel", Play.Scene);
		Assert.Equal (1, PlayerPrefs.GetInt ("CurrentLevel"));
		Assert.Equal (1000, PlayerPrefs.GetInt ("EnemyBulletHitPlayerHealth"));
		// With PlayerHealth at 0, hitting Water fails the level within 0.5 s; Retry reloads
		// MainLevel with PlayerHealth back at 1.
		PlayerPrefs.SetInt ("PlayerHealth", 0);
		Play.Run ("hit VehicleOptimus Water", "wait 0.5");
		Assert.Equal ("Fail", Play.Scene);
		Play.Run ("press Retry");
		Assert.Equal ("MainLevel", Play.Scene);
		Assert.Equal (1, PlayerPrefs.GetInt ("PlayerHealth"));
	}

	[Fact]
	public void LockedLevelDoesNothing ()
	{
		// After a fresh start the levels pressed here are locked, so neither press leaves
		// LevelSelection or writes CurrentLevel.
		Play.Start ("press MenuPlay", "press Level2", "press Level15");
		Assert.Equal ("LevelSelection", Play.Scene);
		Assert.False (PlayerPrefs.HasKey ("CurrentLevel"));
	}

	[Fact]
	public void MusicTogglesSoundAndLabel ()
	{
		Play.Start ("press Options", "press Music");
		// The first press turns music on and the second turns it off; the stored setting, the
		// listener volume and the label change together.
		Assert.Equal ((1, 1f, "Music On"), (PlayerPrefs.GetInt ("SoundValue"), AudioListener.volume, GameObject.Find ("MusicText").GetComponent<Text> ().text));
		Play.Run ("press Music");
		Assert.Equal ((0, 0f, "Music Off"), (PlayerPrefs.GetInt ("SoundValue"), AudioListener.volume, GameObject.Find ("MusicText").GetComponent<Text> ().text));
	}

	[Fact]
	public void ControlsChoice ()
	{
		Play.Start ("press MenuPlay", "press Steering");
		Assert.Equal (1, PlayerPrefs.GetInt ("Controll"));
		Play.Run ("press Arrows");
		Assert.Equal ((0, "Menu1"), (PlayerPrefs.GetInt ("Controll"), Play.Scene));
	}

	[Fact]
	public void MoreGamesOpensThePublishersLink ()
	{
		Assert.Contains ("open URL https://play.google.com/store/apps/developer?id=YOUR_PUBLISHER_ID", Play.Start ("press MoreGames"));
	}

	[Fact]
	public void OwnedProductsAreAppliedAtStart ()
	{
		Play.Start ();
		// These are marked after Start, so only the Home press that reloads Menu1 can read the
		// owned products.
		GoogleIAB.MarkBoughtForTest (NoAds);
		GoogleIAB.MarkBoughtForTest (UnlockLevels);
		Play.Run ("press Home");
		Assert.Equal ((1, 15), (PlayerPrefs.GetInt ("NoAdsBuy"), PlayerPrefs.GetInt ("TotalLevelsUnlocked")));
	}

	[Fact]
	public void PurchasesApplyOnlyWhatWasPaid ()
	{
		Play.Start ("press Store", "press UnlockAllLevels", "press NoAds");
		// Pressing buy buttons for products not marked bought writes neither key.
		Assert.False (PlayerPrefs.HasKey ("TotalLevelsUnlocked") || PlayerPrefs.HasKey ("NoAdsBuy"));
		GoogleIAB.MarkBoughtForTest (UnlockLevels);
		Play.Run ("press UnlockAllLevels");
		Assert.Equal (15, PlayerPrefs.GetInt ("TotalLevelsUnlocked"));
		// Buying the levels unlocks all 15 but does not also set NoAdsBuy.
		Assert.False (PlayerPrefs.HasKey ("NoAdsBuy"));
	}

	[Fact]
	public void RestoreAppliesOwnedProductsOnly ()
	{
		Play.Start ("press Store", "press Restore");
		// Restore with nothing owned writes nothing; with NoAds owned it writes NoAdsBuy and
		// leaves the level count unset.
		Assert.False (PlayerPrefs.HasKey ("NoAdsBuy"));
		GoogleIAB.MarkBoughtForTest (NoAds);
		Play.Run ("press Restore");
		Assert.Equal (1, PlayerPrefs.GetInt ("NoAdsBuy"));
		Assert.False (PlayerPrefs.HasKey ("TotalLevelsUnlocked"));
	}

	[Fact]
	public void AdsAreSetUpOnce ()
	{
		string log = Play.Start ("press Home");
		Assert.True (Advertisement.isInitialized);
		// Run clears the output before its commands, so the log covers only the Home press: the
		// second Menu1 load must not set up ads again.
		Assert.DoesNotContain ("Advertisement initialized", log);
	}

	[Fact]
	public void OptionsButtonsPopInAndEscapeTwiceLeaves ()
	{
		Play.Start ("press Options");
		// The options buttons start flat and reach full scale by 1.3 s.
		Play.Near (new Vector3 (0f, 0f, 1f), Play.Of ("MoreBtn").localScale);
		Play.Run ("wait 1.3");
		Play.Near (Vector3.one, Play.Of ("MoreBtn").localScale);
		Play.Run ("key Escape");
		Assert.NotNull (GameObject.Find ("QuitPage"));
		Play.Run ("press QuitNo");
		Assert.Null (GameObject.Find ("QuitPage"));
		// A second Escape 1 s after closing the quit page leaves for Menu1, while in the next test
		// an Escape 1.6 s after the first stays in Options.
		Play.Run ("wait 1", "key Escape");
		Assert.Equal ("Menu1", Play.Scene);
	}

	[Fact]
	public void EscapeAfterTheTimerDoesNotLeaveAndQuitYesQuits ()
	{
		Play.Start ("press Options", "key Escape", "wait 1.6", "key Escape");
		Assert.Equal ("Options", Play.Scene);
		// Play.Run drops Host.Run's result, so Host is called directly here; false is expected for
		// the QuitYes press.
		Assert.False (Host.Run ("press QuitYes"));
	}

	[Fact]
	public void ButtonBlinksAndVideoPlaysItsFrames ()
	{
		Play.Start ("wait 0.6");
		Play.Near (new Vector3 (0.2f, 0.2f, 1f), Play.Of ("PlayBtn").localScale);
		Play.Run ("wait 0.7");
		Vector3 blink = Play.Of ("PlayBtn").localScale;
		// Between 0.6 and 1.3 s the button has grown past 0.2 and shrunk below 1 in z; the failure
		// message prints the scale.
		Assert.True (blink.x > 0.2f && blink.x < 0.3f && blink.z < 1f, blink.ToString ());
		TextureVideo video = GameObject.Find ("Video").GetComponent<TextureVideo> ();
		// The frame is (int)(Time.time × 10) % 12, ten frames a second through twelve frames; at a
		// Time.time of 1.3, for example, the index is 13 % 12 = 1.
		Assert.Same (video.frames[(int)(Time.time * 10f) % 12], video.GetComponent<MeshRenderer> ().material.mainTexture);
		Assert.NotSame (video.frames[0], video.GetComponent<MeshRenderer> ().material.mainTexture);
	}
}
