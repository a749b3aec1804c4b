/*
 * Switches the player between three forms (a ground vehicle, a flying form and a walking robot) by
 * toggling their GameObjects, cameras and UI canvases. Each switch places the newly shown form
 * where the hidden one was. The flags isHeliOn and isRobotOn record the current form, and ShootBtn
 * reads them to pick a muzzle. Start hides all play UI. The public SwitchOptimus then plays the
 * animated model and, 2 seconds later, hands control to the driving UI. Flight buttons set integer
 * flags in press/release pairs, and Update polls those flags every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class OptimusVehicleControlsSwitch : MonoBehaviour {
	
	/// <summary>
	/// Assigned in Awake so other scripts can reach this component without a reference; with two in
	/// a scene, whichever Awake runs last wins.
	/// </summary>
	public static OptimusVehicleControlsSwitch Instance;

	public GameObject OptimusAnim;
	public GameObject OptimusStatic;
	public GameObject AnimCam;
	public GameObject Mobile_UI;
	public GameObject CommonUI;
	public GameObject SwitchRoboBtn;
	public GameObject SwitchRoboBtnBG;
	public GameObject BumbleBeeRobo;
	public GameObject BumbleBeeVehicle;
	public GameObject WarPathRobo;
	public GameObject WarPathVehicle;
	public GameObject MiniMap;
	public GameObject HeliCanvas;
	public GameObject RoboWalkUI;
	public GameObject VehicleOptimus;
	public GameObject VehCamera;
	public GameObject WalkingRobot;
	public GameObject WalkRobotCamera;
	public GameObject CameraButton;
	public GameObject BulletPrefab;
	public Transform CarBulletTransform;
	public Transform FlightBulletTransform;
	public Transform RobotBulletTransform;
	private Transform BulletTransform;

	private bool isOptimus=true;
	bool isHeliOn=false;
	/// <summary>
	/// ShootBtn tests isRobotOn before isHeliOn, so the robot muzzle is used whenever isRobotOn is
	/// set, regardless of isHeliOn.
	/// </summary>
	bool isRobotOn=false;
	public Transform FrontMoveTarget;
	public Transform BackMoveTarget;
	public GameObject OptimusFlying;
	/// <summary>
	/// Each Flight*Move field is 1 while its button is held and 0 otherwise; several can be 1 at
	/// once, and Update applies all of them in the same frame.
	/// </summary>
	private int FlightFrontMove = 0;
	private int FlightBackMove = 0;
	private int FlightRightMove = 0;
	private int FlightLeftMove = 0;
	private int FlightUpMove = 0;
	private int FlightDownMove = 0;

	void Awake ()
	{
		Instance = this;
		// A SoundValue of 1 turns sound on; any other value, including the 0 returned for a
		// missing key, mutes all audio through the global listener volume.
		if (PlayerPrefs.GetInt ("SoundValue") == 1) {
			AudioListener.volume = 1;
		} else {
			AudioListener.volume = 0;
		}
		// Writes a default of 1 on first launch, so later reads of the key find a value.
		if (!PlayerPrefs.HasKey ("Controll")) {
			PlayerPrefs.SetInt ("Controll", 1);
		}
		// Collapses the minimap to zero scale; SwitchOnVehicle scales it back to 1 once driving
		// begins.
		iTween.ScaleTo (MiniMap,iTween.Hash("x",0,"y",0,"time",0.1f,"easetype",iTween.EaseType.linear));
	}

	void Start ()
	{
		WalkingRobot.SetActive (false);
		Mobile_UI.SetActive (false);
		RoboWalkUI.SetActive (false);
		CommonUI.SetActive (false);
		HeliCanvas.SetActive (false);
		OptimusFlying.SetActive (false);
		// The two staggered calls flip the BumbleBee and WarPath models from robot to vehicle
		// shortly after the scene starts.
		Invoke ("SwitchBumbleBee", 1.35f);
		Invoke ("SwitchWarPath", 1.42f);

	}

	public void SwitchOptimus ()
	{
		OptimusStatic.SetActive (false);
		OptimusAnim.SetActive (true);
		Invoke ("SwitchOnVehicle", 2f);
	}

	void SwitchOnVehicle ()
	{
		AnimCam.SetActive (false);
		OptimusAnim.SetActive (false);
		Mobile_UI.SetActive (true);
		CommonUI.SetActive (true);
		SwitchRoboBtn.SetActive (false);
		SwitchRoboBtnBG.SetActive (false);
		// GameObject.Find only returns active objects, so a Text named Target must be active at
		// this point or GetComponent is called on null.
		Text Tar = GameObject.Find ("Target").GetComponent<Text> ();
		// For a CurrentLevel of 3 this shows " / 3".
		Tar.text = " / " + PlayerPrefs.GetInt ("CurrentLevel");
		iTween.ScaleTo (MiniMap,iTween.Hash("x",1f,"y",1f,"time",0.1f,"easetype",iTween.EaseType.linear));
	}

	void SwitchOnOptimus ()
	{
		OptimusStatic.SetActive (true);
	}

	void SwitchBumbleBee ()
	{
		BumbleBeeRobo.SetActive (false);
		BumbleBeeVehicle.SetActive (true);
	}

	void SwitchWarPath ()
	{
		WarPathRobo.SetActive (false);
		WarPathVehicle.SetActive (true);
	}

	/// <summary>
	/// Every bullet gets 100 units/s along its forward axis and is destroyed after 2 seconds, so it
	/// travels at most about 200 units.
	/// </summary>
	public void ShootBtn()
	{
		if (isRobotOn) {
			GameObject Bullet = Instantiate (BulletPrefab, RobotBulletTransform.position, RobotBulletTransform.rotation);
			Bullet.GetComponent<Rigidbody> ().velocity = Bullet.transform.forward * 100;
			Destroy (Bullet, 2.0f);
		} else if (isHeliOn) {
			GameObject Bullet = Instantiate (BulletPrefab, FlightBulletTransform.position, FlightBulletTransform.rotation);
			Bullet.GetComponent<Rigidbody> ().velocity = Bullet.transform.forward * 100;
			Destroy (Bullet, 2.0f);
		} else {
			GameObject Bullet = Instantiate (BulletPrefab, CarBulletTransform.position, CarBulletTransform.rotation);
			Bullet.GetComponent<Rigidbody> ().velocity = Bullet.transform.forward * 100;
			Destroy (Bullet, 2.0f);
		}
	}

	/// <summary>
	/// Lands into the vehicle when already flying; otherwise takes off from the vehicle or the
	/// robot. isRobotOn is false on every exit, so this method also leaves robot form.
	/// </summary>
	public void SwitchToFlight ()
	{
		if (isRobotOn) {
			WalkingRobot.SetActive (false);
			WalkRobotCamera.SetActive (false);
			RoboWalkUI.SetActive (false);
			CameraButton.SetActive (false);
		}

		if (isHeliOn) {
			isHeliOn = false;
			HeliCanvas.SetActive (false);
			Mobile_UI.SetActive (true);
			VehCamera.SetActive (true);
			if (!isRobotOn) {
				// The vehicle appears 1 unit below the flyer, keeping only its yaw so it sits
				// level.
				VehicleOptimus.transform.position = OptimusFlying.transform.position - Vector3.up;
				VehicleOptimus.transform.rotation = Quaternion.Euler (0f, OptimusFlying.transform.localEulerAngles.y, 0f);
			} else {
				VehicleOptimus.transform.position = WalkingRobot.transform.position + Vector3.up;
				// Robot yaw runs 90 degrees behind the vehicle and flyer. Here 90 is added and
				// SwitchToRobo subtracts it, so a vehicle at yaw 30 becomes a robot at -60 and
				// returns at 30.
				VehicleOptimus.transform.rotation = Quaternion.Euler (0f, WalkingRobot.transform.localEulerAngles.y + 90f, 0f);
			}
			OptimusFlying.SetActive (false);
			VehicleOptimus.SetActive (true);
			MiniMap.SetActive (true);
			CameraButton.SetActive (true);
		} else {
			Debug.Log ("called here");
			isHeliOn = true;
			if (!isRobotOn) {
				// Takeoff places the flyer 10 units above the current vehicle or robot.
				OptimusFlying.transform.position = VehicleOptimus.transform.position + new Vector3 (0f, 10f, 0f);
				OptimusFlying.transform.rotation = Quaternion.Euler (0f, VehicleOptimus.transform.localEulerAngles.y, 0f);
			} else {
				OptimusFlying.transform.position = WalkingRobot.transform.position + new Vector3 (0f, 10f, 0f);
				OptimusFlying.transform.rotation = Quaternion.Euler (0f, WalkingRobot.transform.localEulerAngles.y + 90f, 0f);
			}
			VehicleOptimus.SetActive (false);
			OptimusFlying.SetActive (true);
			VehCamera.SetActive (false);
			Mobile_UI.SetActive (false);
			HeliCanvas.SetActive (true);
			MiniMap.SetActive (false);		
			CameraButton.SetActive (false);
		}
		isRobotOn = false;
	}

	/// <summary>
	/// Returns at once if already the robot. Otherwise the robot appears 5 units below the flyer or
	/// 5 units above the vehicle, with yaw minus 90.
	/// </summary>
	public void SwitchToRobo ()
	{
		if (isRobotOn) {
			return;
		}
		isRobotOn = true;
		if (isHeliOn) {
			isHeliOn = false;
			HeliCanvas.SetActive (false);
			Mobile_UI.SetActive (false);
			WalkRobotCamera.SetActive (true);
			VehCamera.SetActive (false);
			WalkingRobot.transform.position = OptimusFlying.transform.position - new Vector3(0f,5f,0f);
			WalkingRobot.transform.rotation = Quaternion.Euler (0f, OptimusFlying.transform.localEulerAngles.y - 90f, 0f);
			OptimusFlying.SetActive (false);
			VehicleOptimus.SetActive (false);
			MiniMap.SetActive (false);
			RoboWalkUI.SetActive (true);
			WalkingRobot.SetActive (true);
			CameraButton.SetActive (false);
		} else {
			isHeliOn = true;
			WalkingRobot.transform.position = VehicleOptimus.transform.position + new Vector3 (0f, 5f, 0f);
			WalkingRobot.transform.rotation = Quaternion.Euler (0f,VehicleOptimus.transform.localEulerAngles.y - 90f , 0f);
			VehicleOptimus.SetActive (false);
			OptimusFlying.SetActive (false);
			WalkRobotCamera.SetActive (true);
			VehCamera.SetActive (false);
			Mobile_UI.SetActive (false);
			HeliCanvas.SetActive (false);
			MiniMap.SetActive (false);
			RoboWalkUI.SetActive (true);
			WalkingRobot.SetActive (true);
			CameraButton.SetActive (false);
		}	
	}

	/// <summary>
	/// Steps are fixed per frame rather than scaled by Time.deltaTime: 0.5 units toward a target, 1
	/// degree of yaw, or 0.2 units of height.
	/// </summary>
	void Update ()
	{
		if (FlightFrontMove == 1) {
			// MoveTowards stops exactly at the target's current position instead of overshooting
			// it.
			OptimusFlying.transform.position = Vector3.MoveTowards (OptimusFlying.transform.position, FrontMoveTarget.transform.position, 0.5f);
		}
		if (FlightBackMove == 1) {
			OptimusFlying.transform.position = Vector3.MoveTowards (OptimusFlying.transform.position, BackMoveTarget.transform.position, 0.5f);
		}
		if (FlightRightMove == 1) {
			// Only yaw changes; pitch and roll are kept.
			OptimusFlying.transform.rotation = Quaternion.Euler (OptimusFlying.transform.localEulerAngles.x,OptimusFlying.transform.localEulerAngles.y + 1f,OptimusFlying.transform.localEulerAngles.z);
		}
		if (FlightLeftMove == 1) {
			OptimusFlying.transform.rotation = Quaternion.Euler (OptimusFlying.transform.localEulerAngles.x,OptimusFlying.transform.localEulerAngles.y - 1f,OptimusFlying.transform.localEulerAngles.z);
		}
		if (FlightUpMove == 1) {
			// The limit is checked before stepping, so a flyer at y 40.0 still rises to 40.2.
			// Descent likewise goes from 5.0 to 4.8 before stopping.
			if (OptimusFlying.transform.position.y <= 40f) {
				OptimusFlying.transform.position = new Vector3 (OptimusFlying.transform.position.x,OptimusFlying.transform.position.y + 0.2f,OptimusFlying.transform.position.z);
			}
		}
		if (FlightDownMove == 1) {
			if (OptimusFlying.transform.position.y >= 5f) {
				OptimusFlying.transform.position = new Vector3 (OptimusFlying.transform.position.x,OptimusFlying.transform.position.y - 0.2f,OptimusFlying.transform.position.z);
			}
		}
	}

	/// <summary>
	/// Each press handler sets its flag to 1, and the matching Stop handler resets it to 0.
	/// </summary>
	public void FlightFrontMoveFunc ()
	{
		FlightFrontMove = 1;
	}

	public void FlightFrontMoveStopFunc ()
	{
		FlightFrontMove = 0;
	}

	public void FlightBackMoveFunc ()
	{
		FlightBackMove = 1;
	}

	public void FlightBackMoveStopFunc ()
	{
		FlightBackMove = 0;
	}

	public void FlightRightMoveFunc ()
	{
		FlightRightMove = 1;
	}

	public void FlightRightMoveStopFunc ()
	{
		FlightRightMove = 0;
	}

	public void FlightLeftMoveFunc ()
	{
		FlightLeftMove = 1;
	}

	public void FlightLeftMoveStopFunc ()
	{
		FlightLeftMove = 0;
	}

	public void FlightUpMoveFunc ()
	{
		FlightUpMove = 1;
	}

	public void FlightUpMoveStopFunc ()
	{
		FlightUpMove = 0;
	}

	public void FlightDownMoveFunc ()
	{
		FlightDownMove = 1;
	}

	public void FlightDownMoveStopFunc ()
	{
		FlightDownMove = 0;
	}
		
	public void CallFireReset ()
	{
		// Each call schedules its own reset, so repeated calls cause repeated resets.
		Invoke ("ResetMeshFire", 1.5f);
	}

	void ResetMeshFire ()
	{
		Debug.Log ("Called in missile");
		// The object named MeshFireCarHit must be active to be found; it is moved to the world
		// origin.
		GameObject Mesh = GameObject.Find ("MeshFireCarHit");
		Mesh.transform.position = Vector3.zero;
	}

}
