/*
 * Counts a bullet hit on an enemy vehicle toward the level target. Only the first collision with
 * an object tagged "bullet" counts. It bumps the "DoneTarget" label, starts DestroyVehicle and
 * decrements PlayerHealth in PlayerPrefs, which the level buttons set to the level number. When a
 * hit finds PlayerHealth already at 1, LevelComplete runs a second later, raises the unlock count
 * and loads "Complete" through the Loading scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BulletHit : MonoBehaviour
{
    /// <summary>
    /// Only the hit that takes this from 0 to 1 does any work; later bullets raise it but are
    /// ignored.
    /// </summary>
    private int HitCount;
    public GameObject BlastVehicle;
    // Start is called before the first frame update
    void Start()
    {
        HitCount = 0;
       
    }

    private void OnCollisionEnter(Collision col)
    {
        // If the key was never stored, it is seeded from CurrentLevel; the log prints 0, the
        // GetInt default for a missing key.
        if (!PlayerPrefs.HasKey("PlayerHealth"))
        {

            Debug.Log("plyer health=" + PlayerPrefs.GetInt("PlayerHealth"));
            PlayerPrefs.SetInt("PlayerHealth", PlayerPrefs.GetInt("CurrentLevel"));
        }
        if (col.collider.tag == "bullet")
        {
            HitCount++;
            if (HitCount == 1)
            {
                Text targets = GameObject.Find("DoneTarget").GetComponent<Text>();
                var targetsvalue = int.Parse(targets.text);
                // The label never passes CurrentLevel; at level 3 it stops at 3.
                if (targetsvalue != PlayerPrefs.GetInt("CurrentLevel"))
                {
                    targetsvalue++;
                    targets.text = targetsvalue.ToString();
                }
                // The label runs it: a coroutine of this vehicle would stop when DestroyVehicle deactivates it.
                targets.StartCoroutine(DestroyVehicle(this.gameObject, 0.1f));

                int value = PlayerPrefs.GetInt("PlayerHealth");
                Debug.Log("health=" + value);
                // Example: level 3 starts with 3, hits bring it to 2, then 1, and the third hit
                // sees 1 and schedules LevelComplete, leaving 1 stored.
                if (value != 1)
                {
                    PlayerPrefs.SetInt("PlayerHealth", value - 1);

                }
                else if (value == 1)
                {
                    Invoke("LevelComplete", 1.0f);

                }
                // The bullet is untagged so it cannot count as a bullet again.
                col.gameObject.tag = "Untagged";
                // The shared "MeshFireCarHit" object is moved to the hit spot; DestroyVehicle
                // returns it to the origin after the delay.
                GameObject ParticleVeh = GameObject.Find("MeshFireCarHit");
                ParticleVeh.transform.position = this.gameObject.transform.position;
              
            }

        }
    }
    IEnumerator DestroyVehicle(GameObject Vehicle, float delayTime)
    {

        bl_MiniMapItem Item1 = Vehicle.GetComponent<bl_MiniMapItem>();
        Item1.HideItem();
        Vehicle.SetActive(false);
        // A burning copy is spawned at the vehicle's pose and removed after 2 seconds.
        GameObject VehicleOnFire = Instantiate(BlastVehicle, Vehicle.transform.position, Vehicle.transform.rotation);

        Destroy(VehicleOnFire, 2f);

        yield return new WaitForSeconds(delayTime);
        GameObject ParticleVeh = GameObject.Find("MeshFireCarHit");
        ParticleVeh.transform.position = Vector3.zero;
        Destroy(Vehicle, 2f);

    }
    void LevelComplete()
    {
        Debug.Log("Level Complete");
        // Max keeps unlocks from dropping on replays: CurrentLevel 2 with 5 unlocked stays 5,
        // while CurrentLevel 5 with 5 unlocked becomes 6.
        PlayerPrefs.SetInt("TotalLevelsUnlocked", Mathf.Max(PlayerPrefs.GetInt("TotalLevelsUnlocked"), PlayerPrefs.GetInt("CurrentLevel") + 1));
        Loading.Levelname = "Complete";
        SceneManager.LoadScene("Loading");
    }
}
