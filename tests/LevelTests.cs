/*
 * Plays whole levels through Play's command strings and checks the results. Most tests start past
 * a level's intro with Play.Level, then press buttons, wait, move objects and raise hits. They
 * read the scene name, PlayerPrefs values, transforms and which named objects GameObject.Find
 * still reaches, where a null means the object is gone or inactive. Play keeps its output and the
 * run in statics and turns off parallel test runs, so these tests run one at a time, each starting
 * a new run.
 */
using System.Linq;
using MiniMapV2;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
	/// <summary>
	/// Text of the DoneTarget label, read as a string: the tests expect "1" after the first target
	/// hit and "2" after the second.
	/// </summary>
	static string DoneTarget { get { return GameObject.Find ("DoneTarget").GetComponent<Text> ().text; } }

	[Fact]
	public void FinishingALevelOpensTheNextOnly ()
	{
		// Play.Level(1) unlocks only level 1, so finishing it should open level 2 and no more:
		// Level3 leaves the selection screen in place, while Level2 starts MainLevel and stores 2
		// as CurrentLevel.
		Play.Level (1);
		Play.Run ("press ShootBtn", "hit SoundWave Bullet", "wait 1");
		Assert.Equal ("Complete", Play.Scene);
		Play.Run ("press Home", "press MenuPlay", "press Level3");
		Assert.Equal ("LevelSelection", Play.Scene);
		Play.Run ("press Level2");
		Assert.Equal (("MainLevel", 2), (Play.Scene, PlayerPrefs.GetInt ("CurrentLevel")));
	}

	[Fact]
	public void IntroTurnsAlliesToVehiclesThenShowsTheControls ()
	{
		Play.Start ("press MenuPlay");
		// Set after MenuPlay but before Level1, so the level has to read SoundValue as it starts;
		// 1 is expected to give full volume.
		PlayerPrefs.SetInt ("SoundValue", 1);
		Play.Run ("press Level1", "wait 0.2");
		Assert.Equal (1f, AudioListener.volume);
		// 0.2 s in, the minimap is still flat, with x and y scale 0, and the allied vehicles are
		// not yet there.
		Play.Near (new Vector3 (0f, 0f, 1f), Play.Of ("MiniMap").localScale);
		Assert.Null (GameObject.Find ("BumbleBeeVehicle"));
		// By 1.5 s after Level1 the allied robots are expected to have become vehicles; finding
		// either robot name fails the test.
		Play.Run ("wait 1.3");
		Assert.Null (GameObject.Find ("BumbleBeeRobo") ?? GameObject.Find ("WarPathRobo"));
		Assert.NotNull (GameObject.Find ("BumbleBeeVehicle") ?? GameObject.Find ("WarPathVehicle"));
		// The controls appear between 1.9 and 2.1 s after SwitchOptimus, which is why Play.Level
		// waits 2.1.
		Play.Run ("press SwitchOptimus", "wait 1.9");
		Assert.Null (GameObject.Find ("OptimusStatic") ?? GameObject.Find ("Target"));
		Play.Run ("wait 0.2");
		Assert.Equal (" / 1", GameObject.Find ("Target").GetComponent<Text> ().text);
		Assert.Null (GameObject.Find ("OptimusAnim") ?? GameObject.Find ("AnimCam"));
		Play.Near (Vector3.one, Play.Of ("MiniMap").localScale);
	}

	[Fact]
	public void CarTakesOffAndLandsBelowTheFlyer ()
	{
		Play.Level (1);
		// The yaw is set before takeoff, so the test can check that each form switch carries it
		// over.
		Play.Of ("VehicleOptimus").rotation = Quaternion.Euler (0f, 30f, 0f);
		Play.Run ("move VehicleOptimus 5 0 7", "press SwitchToFlight");
		Assert.Null (GameObject.Find ("VehicleOptimus") ?? GameObject.Find ("MiniMap"));
		// Taking off from (5, 0, 7) puts the flyer 10 higher, at (5, 10, 7); Assert.Equal's last
		// argument is a count of decimal places.
		Play.Near (new Vector3 (5f, 10f, 7f), Play.Of ("OptimusFlying").position);
		Assert.Equal (30f, Play.Of ("OptimusFlying").localEulerAngles.y, 3);
		Play.Run ("move OptimusFlying 40 20 0", "press SwitchToFlight");
		Assert.Null (GameObject.Find ("OptimusFlying"));
		// Landing from (40, 20, 0) puts the car 1 lower, at (40, 19, 0).
		Play.Near (new Vector3 (40f, 19f, 0f), Play.Of ("VehicleOptimus").position);
		Assert.Equal (30f, Play.Of ("VehicleOptimus").localEulerAngles.y, 3);
		Assert.NotNull (GameObject.Find ("MiniMap"));
	}

	[Fact]
	public void FormSwitchesFromEachForm ()
	{
		Play.Level (1);
		Play.Run ("press SwitchToRobo", "press SwitchToRobo");
		// Two SwitchToRobo presses from the car at the origin are expected to leave the robot at
		// (0, 5, 0), facing 270.
		Play.Near (new Vector3 (0f, 5f, 0f), Play.Of ("WalkingRobot").position);
		Assert.Equal (270f, Play.Of ("WalkingRobot").localEulerAngles.y, 3);
		Assert.Null (GameObject.Find ("VehicleOptimus") ?? GameObject.Find ("Mobile_UI"));
		// Walking from the car, the flight switch lands back into the car.
		Play.Run ("move WalkingRobot 3 5 0", "press SwitchToFlight");
		// From the robot at (3, 5, 0) the car comes back 1 higher, at (3, 6, 0), facing 0.
		Play.Near (new Vector3 (3f, 6f, 0f), Play.Of ("VehicleOptimus").position);
		Assert.Equal (0f, Play.Of ("VehicleOptimus").localEulerAngles.y, 3);
		Assert.Null (GameObject.Find ("WalkingRobot") ?? GameObject.Find ("OptimusFlying"));
		// From flight the robot comes down 5; from that robot the flight switch takes off.
		Play.Run ("press SwitchToFlight", "press SwitchToRobo");
		// Trace: the car is at y 6, flight adds 10 to reach 16, the robot comes down 5 to 11, and
		// taking off again adds 10 to reach 21.
		Play.Near (new Vector3 (3f, 11f, 0f), Play.Of ("WalkingRobot").position);
		Play.Run ("press SwitchToFlight");
		Play.Near (new Vector3 (3f, 21f, 0f), Play.Of ("OptimusFlying").position);
		Assert.Equal (0f, Play.Of ("OptimusFlying").localEulerAngles.y, 3);
	}

	[Fact]
	public void FlightControlsActWhileHeld ()
	{
		Play.Level (1);
		Play.Run ("press SwitchToFlight", "press FlightFrontMoveFunc", "wait 0.2", "press FlightFrontMoveStopFunc", "wait 0.2");
		// Holding front for 0.2 s moves 6 along z, which is 30 units a second. The extra 0.2 s
		// after the stop adds nothing, so the flyer moves only while the button is held.
		Play.Near (new Vector3 (0f, 10f, 6f), Play.Of ("OptimusFlying").position);
		Play.Run ("press FlightRightMoveFunc", "wait 0.2", "press FlightRightMoveStopFunc", "press FlightLeftMoveFunc", "press FlightLeftMoveStopFunc");
		// 0.2 s of right turn, then a left press released at once, leaves the yaw at 11.
		Assert.Equal (11f, Play.Of ("OptimusFlying").localEulerAngles.y, 3);
		Play.Run ("press FlightBackMoveFunc", "press FlightBackMoveStopFunc");
		// A back press released at once moves 0.5 against the yaw of 11: x changes by 0.5 × sin
		// 11° ≈ 0.0954, and z by 0.5 × cos 11° ≈ 0.491, from 6 to 5.509.
		Play.Near (new Vector3 (-0.0954f, 10f, 5.509f), Play.Of ("OptimusFlying").position);
	}

	[Fact]
	public void FlightHeightStaysWithinItsBounds ()
	{
		Play.Level (1);
		Play.Run ("press SwitchToFlight", "press FlightUpMoveFunc", "wait 4", "press FlightUpMoveStopFunc");
		// Holding up for 4 s stops at 40 and holding down for 8 s stops at 5; each range lets the
		// height end up to 0.21 past its bound.
		Assert.InRange (Play.Of ("OptimusFlying").position.y, 40f, 40.21f);
		Play.Run ("press FlightDownMoveFunc", "wait 8");
		Assert.InRange (Play.Of ("OptimusFlying").position.y, 4.79f, 5f);
	}

	[Fact]
	public void ShotsLeaveTheFormsMuzzleAndVanishAfter2s ()
	{
		Play.Level (1);
		Play.Run ("press ShootBtn", "press SwitchToRobo", "press ShootBtn", "press SwitchToFlight", "press SwitchToFlight", "press ShootBtn");
		// All returns the bullets oldest first, so shots[0] is the car's, shots[1] the robot's and
		// shots[2] the flyer's.
		Vector3[] shots = Play.All ("Bullet").Select (b => b.transform.position).ToArray ();
		Play.Near (new Vector3 (0f, 1f, 15f), shots[0]);
		Play.Near (new Vector3 (-9f, 7f, 0f), shots[1]);
		Play.Near (new Vector3 (0f, 16f, 5f), shots[2]);
		Play.Run ("wait 1.9");
		// 1.9 s later only one Bullet object is left in the scene, active or not.
		Assert.Single (Play.All ("Bullet"));
		// The reset returns MeshFireCarHit to the origin between 1.4 and 1.5 s after
		// CallFireReset.
		Play.Run ("move MeshFireCarHit 5 5 5", "press CallFireReset", "wait 1.4");
		Play.Near (new Vector3 (5f, 5f, 5f), Play.Of ("MeshFireCarHit").position);
		Play.Run ("wait 0.1");
		Play.Near (Vector3.zero, Play.Of ("MeshFireCarHit").position);
	}

	[Fact]
	public void PatrolsFollowTheirRoutes ()
	{
		// This starts without Play.Level, so the intro runs, and the patrols are checked from 1.1
		// s after Level1.
		Play.Start ("press MenuPlay", "press Level1", "wait 1.1");
		Assert.InRange (Play.Of ("Starscream").position.z, 259f, 259.9f);
		Assert.InRange (Play.Of ("Breakaway").position.z, 259f, 259.9f);
		Play.Run ("wait 7");
		// With precision 1 the car's yaw may read within 0.05 of 180; the tuple checks below
		// compare the angles exactly.
		Assert.Equal (180f, Play.Of ("EnemyCar").localEulerAngles.y, 1);
		Assert.InRange (Play.Of ("EnemyCar").position.z, 20f, 40f);
		Play.Run ("wait 5");
		Assert.Equal ((180f, 180f), (Play.Of ("SoundWave").localEulerAngles.y, Play.Of ("Starscream").localEulerAngles.y));
		// Run returns what the wait printed, so this checks the route log rather than a position.
		Assert.Contains ("destination 5 reached", Play.Run ("wait 8"));
		Assert.Equal ((180f, 180f), (Play.Of ("BumbleBeeVehicle").localEulerAngles.y, Play.Of ("Breakaway").localEulerAngles.y));
	}

	[Fact]
	public void NearbyEnemyVehicleTurnsIntoARobotThatFires ()
	{
		Play.Level (1);
		// At z 180 the truck is present; moving to z 220, 80 short of the robot's spot at z 300,
		// is expected to set off the change within 0.98 s.
		Play.Run ("move VehicleOptimus 0 0 180", "wait 1");
		Assert.NotNull (GameObject.Find ("EnemyTruck"));
		Play.Of ("EnemyTruck").rotation = Quaternion.Euler (0f, 90f, 0f);
		Play.Run ("move VehicleOptimus 0 0 220", "wait 0.98");
		Assert.Null (GameObject.Find ("EnemyTruck") ?? GameObject.Find ("EnemyTruckMarker"));
		// The robot comes in turned as the truck was, before it first faces the player.
		Assert.Equal (90f, Play.Of ("EnemyRobot").localEulerAngles.y, 3);
		Play.Run ("wait 0.1");
		Play.Near (new Vector3 (0f, 0f, 300f), Play.Of ("EnemyRobot").position);
		// 0.1 s later the robot stands at (0, 0, 300) facing 180, back along z toward the player
		// at z 220.
		Assert.Equal (180f, Play.Of ("EnemyRobot").localEulerAngles.y, 3);
		Play.Run ("wait 2.3");
		var shots = Play.All ("EnemyBullet");
		// The distinct x values must be exactly -1 and 1, so shots leave from both sides of the
		// robot, and each flies at -100 along z.
		Assert.Equal (new[] { -1f, 1f }, shots.Select (s => s.transform.position.x).Distinct ().OrderBy (x => x));
		Assert.All (shots, s => Assert.Equal (-100f, s.GetComponent<Rigidbody> ().velocity.z, 3));
	}

	[Fact]
	public void HitsCountTargetsAndTheLastCompletesTheLevel ()
	{
		Play.Level (2);
		// Level 2 shows a marker for SoundWave until SoundWave is destroyed.
		Assert.NotNull (GameObject.Find ("SoundWaveMarker"));
		Play.Run ("press ShootBtn");
		Vector3 at = Play.Of ("SoundWave").position;
		Play.Run ("hit SoundWave Bullet");
		Assert.Null (GameObject.Find ("SoundWave") ?? GameObject.Find ("SoundWaveMarker"));
		Play.Near (at, Play.Of ("Blast").position);
		Assert.Equal (("1", 1), (DoneTarget, PlayerPrefs.GetInt ("PlayerHealth")));
		// Set above 2 so that finishing the level must not lower the unlocked count; it still
		// reads 5 after Complete.
		PlayerPrefs.SetInt ("TotalLevelsUnlocked", 5);
		Play.Run ("wait 1", "hit VehicleOptimus EnemyCar", "wait 1.9");
		// The level completes between 1.9 and 2.0 s after the second target hit, which shows as
		// "2".
		Assert.Equal (("2", "MainLevel"), (DoneTarget, Play.Scene));
		Play.Run ("wait 0.1");
		Assert.Equal (("Complete", 5), (Play.Scene, PlayerPrefs.GetInt ("TotalLevelsUnlocked")));
	}

	[Fact]
	public void OnlyTheFirstBulletOnAnEnemyCounts ()
	{
		Play.Level (3);
		// Kept as a reference because GameObject.Find no longer reaches SoundWave once it is hit,
		// and the second bullet still has to strike it.
		GameObject soundWave = GameObject.Find ("SoundWave");
		Play.Run ("hit SoundWave EnemyCar", "press ShootBtn", "press ShootBtn", "hit SoundWave Bullet", "hit EnemyCar Bullet");
		// Bullets are listed oldest first, so index 1 is the second shot fired; it must not raise
		// the count past "1".
		Engine.Collide (soundWave, Play.All ("Bullet")[1]);
		Assert.Equal (("1", 2), (DoneTarget, PlayerPrefs.GetInt ("PlayerHealth")));
		Assert.NotNull (GameObject.Find ("EnemyCar"));
	}

	[Fact]
	public void MiniMapPositionMapsTheViewPointAcrossTheRect ()
	{
		RectTransform rect = new GameObject ("map").AddComponent<RectTransform> ();
		rect.sizeDelta = new Vector2 (200f, 100f);
		// Both cases fit (point − 0.5) × size with z dropped: (0.75 − 0.5) × 200 = 50 and (0.5 −
		// 0.5) × 100 = 0, while the origin gives −0.5 × 200 = −100 and −0.5 × 100 = −50.
		Play.Near (new Vector3 (50f, 0f, 0f), bl_MiniMapUtils.CalculateMiniMapPosition (new Vector3 (0.75f, 0.5f, 3f), rect));
		Play.Near (new Vector3 (-100f, -50f, 0f), bl_MiniMapUtils.CalculateMiniMapPosition (Vector3.zero, rect));
	}
}
