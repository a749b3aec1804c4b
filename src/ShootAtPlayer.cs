/*
 * Turns to face the Player-tagged object every frame. It fires from two points, starting at 2 and
 * 2.2 seconds, and each shooter reschedules itself every 0.15 seconds.
 */
using UnityEngine;

public class ShootAtPlayer : MonoBehaviour {

	GameObject Player;
	public GameObject BulletPrefab;
	public Transform BulletShootPoint1;
	public Transform BulletShootPoint2;

	void Start () {
		// The tagged Player must exist at Start, since Update reads its transform every frame.
		Player = GameObject.FindWithTag ("Player");
		Invoke ("ShootFromPoint1", 2f);
		Invoke ("ShootFromPoint2", 2.2f);
	}
	
	void Update () {
		transform.LookAt (Player.transform);
	}

	void ShootFromPoint1 ()
	{
		GameObject Bullet = Instantiate (BulletPrefab, BulletShootPoint1.position, BulletShootPoint1.rotation);
		// The negative factor sends bullets 100 units/s opposite the shoot point's forward axis.
		Bullet.GetComponent<Rigidbody> ().velocity = Bullet.transform.forward * -100;
		Destroy (Bullet, 2.0f);
		Invoke ("ShootFromPoint1", 0.15f);
	}
	void ShootFromPoint2 ()
	{
		GameObject Bullet = Instantiate (BulletPrefab, BulletShootPoint2.position, BulletShootPoint2.rotation);
		Bullet.GetComponent<Rigidbody> ().velocity = Bullet.transform.forward * -100;
		Destroy (Bullet, 2.0f);
		Invoke ("ShootFromPoint2", 0.15f);
	}
}
