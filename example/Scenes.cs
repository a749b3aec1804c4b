/*
 * Builds the objects of each scene in code when the scene loads. Host.Start hooks Build to
 * SceneManager.sceneLoaded, and the stub engine raises that event at the end of the Engine.Frame
 * that follows a LoadScene, after the old scene's objects are removed. The GameObject constructor
 * puts every object made here straight into the scene, unless MakePrefab then keeps it out for
 * later copies. Fields are set right after AddComponent and before any frame runs, so the scripts
 * already have them when the next frame sends Awake and Start.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The scenes that Unity's editor would hold, built in code: the objects, names, tags and fields
/// that the scripts look up. Plain objects stand where Unity has models, cameras and canvases.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The load mode is not used. A scene name with no case prints a line and leaves the scene with
	/// no objects.
	/// </summary>
	public static void Build (Scene scene, LoadSceneMode mode)
	{
		System.Console.WriteLine ("scene " + scene.name);
		switch (scene.name) {
		case "Loading": Obj ("Loading").AddComponent<Loading> (); break;
		case "Menu1": Menu1 (); break;
		case "Options": Options (); break;
		case "Store": Buttons ().AddComponent<AndroidInApps> (); break;
		case "MainLevel": MainLevel (); break;
		case "LevelSelection": case "Complete": case "Fail": Buttons (); break;
		default: System.Console.WriteLine ("no scene is built for " + scene.name); break;
		}
	}

	/// <summary>
	/// x, y and z are local to parent, or world coordinates when parent is null; CarMuzzle, made at
	/// (0, 1, 3) under VehicleOptimus, moves and turns with the car.
	/// </summary>
	static GameObject Obj (string name, GameObject parent = null, float x = 0f, float y = 0f, float z = 0f)
	{
		GameObject o = new GameObject (name);
		if (parent != null)
			o.transform.parent = parent.transform;
		o.transform.localPosition = new Vector3 (x, y, z);
		return o;
	}

	/// <summary>
	/// Returns the canvas so that Store can put AndroidInApps on the same object.
	/// </summary>
	static GameObject Buttons ()
	{
		GameObject canvas = Obj ("Canvas");
		canvas.AddComponent<ButtonActions> ();
		return canvas;
	}

	static void Menu1 ()
	{
		Buttons ();
		// GameConfigs.mee is only set by the next frame's Awake; the link is in place before then.
		Obj ("GameConfigs").AddComponent<GameConfigs> ().MoreGamesLink = "https://play.google.com/store/apps/developer?id=YOUR_PUBLISHER_ID";
		Obj ("Ads").AddComponent<UnityAdsExample> ();
		Obj ("InApps").AddComponent<AndroidInApps> ();
		Obj ("PlayBtn").AddComponent<Pingpong> ();
		GameObject video = Obj ("Video");
		video.AddComponent<MeshRenderer> ();
		video.AddComponent<TextureVideo> ().frames = Enumerable.Range (0, 12).Select (i => new Texture2D (1, 1)).ToArray ();
	}

	static void Options ()
	{
		Buttons ();
		OptionsAnim anim = Obj ("OptionsAnim").AddComponent<OptionsAnim> ();
		anim.HomeBtn = Obj ("HomeBtn");
		anim.MusicBtn = Obj ("MusicBtn");
		anim.MoreBtn = Obj ("MoreBtn");
		anim.QuitPage = Obj ("QuitPage");
		Obj ("MusicText").AddComponent<Text> ();
	}

	/// <summary>
	/// The Rigidbody lets the stub engine move a copy by its velocity each frame. MakePrefab keeps
	/// the original out of Engine.Scene, so Find, FindWithTag and the frame loop never see it.
	/// </summary>
	static GameObject Prefab (string name, string tag)
	{
		GameObject o = Obj (name);
		o.tag = tag;
		o.AddComponent<Rigidbody> ();
		return Engine.MakePrefab (o);
	}

	/// <summary>
	/// bl_MiniMapItem looks for an active MiniMap in its Start, a frame after the whole scene is
	/// built, so its marker goes under the MiniMap made below.
	/// </summary>
	static GameObject Enemy (string name, GameObject blast, float x, float z)
	{
		GameObject o = Obj (name, null, x, 0f, z);
		o.tag = "enemy";
		o.AddComponent<BulletHit> ().BlastVehicle = blast;
		o.AddComponent<bl_MiniMapItem> ();
		return o;
	}

	// VehicleMove and VehicleMoveWarPath: a loop of five targets around (x, z).
	static GameObject Ally<T> (string name, float x, float z) where T : MonoBehaviour, new ()
	{
		// The vehicle starts inactive, so it gets no Awake, Start or Update until something
		// activates it. dynamic sets the same field names on either script type, and a name T
		// lacks throws only when this runs. With x 20 and z 10 the targets are (20, 30), (40, 30),
		// (40, 10), (30, 0) and the start, (20, 10).
		GameObject o = Obj (name, null, x, 0f, z);
		o.SetActive (false);
		dynamic move = o.AddComponent<T> ();
		move.Vehicle = o;
		move.speed = 5f;
		move.target1 = Obj (name + "Target1", null, x, 0f, z + 20f).transform;
		move.target2 = Obj (name + "Target2", null, x + 20f, 0f, z + 20f).transform;
		move.target3 = Obj (name + "Target3", null, x + 20f, 0f, z).transform;
		move.target4 = Obj (name + "Target4", null, x + 10f, 0f, z - 10f).transform;
		move.target5 = Obj (name + "Target5", null, x, 0f, z).transform;
		return o;
	}

	// VehicleMoveStarscream and VehicleMoveBreakAway find their endpoints by name.
	static GameObject Shuttle<T> (string name, GameObject blast, float speed) where T : MonoBehaviour, new ()
	{
		// Instantiate sets the position of each copy, so building at the origin does not matter.
		GameObject o = Enemy (name, blast, 0f, 0f);
		dynamic move = o.AddComponent<T> ();
		move.Vehicle = o;
		move.speed = speed;
		return Engine.MakePrefab (o);
	}

	static void MainLevel ()
	{
		OptimusVehicleControlsSwitch sw = Obj ("GameController").AddComponent<OptimusVehicleControlsSwitch> ();
		sw.OptimusAnim = Obj ("OptimusAnim");
		sw.OptimusAnim.SetActive (false);
		sw.OptimusStatic = Obj ("OptimusStatic");
		sw.AnimCam = Obj ("AnimCam");
		sw.Mobile_UI = Obj ("Mobile_UI");
		sw.CommonUI = Obj ("CommonUI");
		// Both texts are children of CommonUI, so GameObject.Find misses them while CommonUI is
		// inactive.
		Obj ("Target", sw.CommonUI).AddComponent<Text> ();
		Obj ("DoneTarget", sw.CommonUI).AddComponent<Text> ().text = "0";
		sw.SwitchRoboBtn = Obj ("SwitchRoboBtn");
		sw.SwitchRoboBtnBG = Obj ("SwitchRoboBtnBG");
		sw.MiniMap = Obj ("MiniMap");
		sw.HeliCanvas = Obj ("HeliCanvas");
		sw.RoboWalkUI = Obj ("RoboWalkUI");
		sw.VehCamera = Obj ("VehCamera");
		sw.WalkRobotCamera = Obj ("WalkRobotCamera");
		sw.WalkRobotCamera.SetActive (false);
		sw.CameraButton = Obj ("CameraButton");
		sw.BulletPrefab = Prefab ("Bullet", "bullet");

		sw.VehicleOptimus = Obj ("VehicleOptimus");
		sw.VehicleOptimus.tag = "Player";
		sw.VehicleOptimus.AddComponent<CarCollidedCheck> ();
		sw.CarBulletTransform = Obj ("CarMuzzle", sw.VehicleOptimus, 0f, 1f, 3f).transform;
		sw.OptimusFlying = Obj ("OptimusFlying");
		sw.FlightBulletTransform = Obj ("FlightMuzzle", sw.OptimusFlying, 0f, 0f, 3f).transform;
		sw.FrontMoveTarget = Obj ("FrontMoveTarget", sw.OptimusFlying, 0f, 0f, 10f).transform;
		sw.BackMoveTarget = Obj ("BackMoveTarget", sw.OptimusFlying, 0f, 0f, -10f).transform;
		sw.WalkingRobot = Obj ("WalkingRobot");
		sw.RobotBulletTransform = Obj ("RobotMuzzle", sw.WalkingRobot, 0f, 2f, 1f).transform;

		sw.BumbleBeeRobo = Obj ("BumbleBeeRobo", null, 20f, 0f, 10f);
		sw.BumbleBeeVehicle = Ally<VehicleMove> ("BumbleBeeVehicle", 20f, 10f);
		sw.WarPathRobo = Obj ("WarPathRobo", null, -20f, 0f, 10f);
		sw.WarPathVehicle = Ally<VehicleMoveWarPath> ("WarPathVehicle", -20f, 10f);

		Obj ("MeshFireCarHit");
		Obj ("Water", null, 0f, -1f, -200f).tag = "water";
		// One blast prefab serves every enemy below.
		GameObject blast = Engine.MakePrefab (Obj ("Blast"));

		// The endpoints stay active scene objects, since GameObject.Find only sees those.
		Obj ("StarscreamEndpoint1", null, 200f, 30f, 200f);
		Obj ("StarscreamEndpoint2", null, 200f, 30f, 260f);
		Obj ("BreakAwayEndpoint1", null, -200f, 0f, 200f);
		Obj ("BreakAwayEndpoint2", null, -200f, 0f, 260f);
		VehicleInstantiate spawner = Obj ("VehicleInstantiate").AddComponent<VehicleInstantiate> ();
		spawner.StarscreamPrefab = Shuttle<VehicleMoveStarscream> ("Starscream", blast, 6f);
		spawner.BreakawayPrefab = Shuttle<VehicleMoveBreakAway> ("Breakaway", blast, 4f);

		GameObject soundWave = Enemy ("SoundWave", blast, 150f, 0f);
		VehicleMoveSoundWave wave = soundWave.AddComponent<VehicleMoveSoundWave> ();
		wave.Vehicle = soundWave;
		wave.speed = 5f;
		wave.target1 = Obj ("SoundWaveEndpoint1", null, 150f, 0f, 50f).transform;
		wave.target2 = Obj ("SoundWaveEndpoint2", null, 150f, 0f, 0f).transform;

		CarDriving car = Enemy ("EnemyCar", blast, -150f, 0f).AddComponent<CarDriving> ();
		car.mt_endPoint = Obj ("EnemyCarEndpoint", null, -150f, 0f, 60f).transform;
		car.mf_carSpeed = 10f;

		// EnemyRobot becomes a prefab at the end of this method, before any frame, so it never
		// runs in the scene. MakePrefab also marks its guns, and Engine.Copy points a copy's
		// BulletShootPoint fields at that copy's own guns.
		GameObject robot = Enemy ("EnemyRobot", blast, 0f, 0f);
		ShootAtPlayer shooter = robot.AddComponent<ShootAtPlayer> ();
		shooter.BulletPrefab = Prefab ("EnemyBullet", "Untagged");
		shooter.BulletShootPoint1 = Obj ("RobotGun1", robot, -1f, 2f, 1f).transform;
		shooter.BulletShootPoint2 = Obj ("RobotGun2", robot, 1f, 2f, 1f).transform;
		// The muzzles face back, as ShootAtPlayer fires along their negative forward axis.
		shooter.BulletShootPoint1.localRotation = shooter.BulletShootPoint2.localRotation = Quaternion.Euler (0f, 180f, 0f);
		Enemy ("EnemyTruck", blast, 0f, 300f).AddComponent<AIRobotController> ().EnemyRobot = Engine.MakePrefab (robot);
	}
}
