/*
 * Handles the car's collisions with enemies and water. Hitting an object tagged "enemy" bumps the
 * "DoneTarget" label up to CurrentLevel, untags the enemy, moves the fire effect to it and
 * destroys it 1.5 seconds later. It decrements PlayerHealth the same way BulletHit does, and a hit
 * that finds it at 1 schedules LevelComplete two seconds later. Hitting "water" loads the Fail
 * scene after half a second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CarCollidedCheck : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    private void OnCollisionEnter(Collision col)
    {
        // A missing PlayerHealth key is seeded from CurrentLevel before counting, as in BulletHit.
        if (!PlayerPrefs.HasKey("PlayerHealth"))
        {

            Debug.Log("plyer health=" + PlayerPrefs.GetInt("PlayerHealth"));
            PlayerPrefs.SetInt("PlayerHealth", PlayerPrefs.GetInt("CurrentLevel"));
        }
        if (col.gameObject.tag=="enemy")
        {Text targets = GameObject.Find("DoneTarget").GetComponent<Text>();
            var targetsvalue = int.Parse(targets.text);
            if(targetsvalue !=PlayerPrefs.GetInt("CurrentLevel"))
            { 
            targetsvalue++;
            targets.text=targetsvalue.ToString();
            }
            // The coroutine runs on this object, so the enemy stays in the scene for the whole 1.5
            // second wait.
            StartCoroutine(DestroyVehicles(col.gameObject, 1.5f));
          int value=  PlayerPrefs.GetInt("PlayerHealth");
            if(value!=1)
            { PlayerPrefs.SetInt("PlayerHealth", value-1);
                
            }
           else if(value==1)
            {
                 Invoke("LevelComplete", 2.0f);

            }
            // Untagging keeps the same enemy from counting again if it is touched during that
            // wait.
            col.gameObject.tag = "Untagged";
            GameObject ParticleVeh = GameObject.Find("MeshFireCarHit");
            ParticleVeh.transform.position = col.gameObject.transform.position;

        }
      
        // Each contact with water schedules another LevelFail, so repeated touches queue more than
        // one scene load.
        if(col.gameObject.tag=="water")
        {
            Invoke("LevelFail", 0.5f);
            
        }
    }

    IEnumerator DestroyVehicles(GameObject Vehicle, float delayTime)
    {
        
        yield return new WaitForSeconds(delayTime);
        GameObject ParticleVeh = GameObject.Find("MeshFireCarHit");
        // The shared effect goes back to the origin before the enemy is removed.
        ParticleVeh.transform.position = Vector3.zero;
        bl_MiniMapItem Item1 = Vehicle.GetComponent<bl_MiniMapItem>();
        Item1.HideItem();
        Destroy(Vehicle);
        
    }
    void LevelFail()
    {
        Debug.Log("Level fail");
        Loading.Levelname = "Fail";
        SceneManager.LoadScene("Loading");
    }
    void LevelComplete()
    {
        Debug.Log("Level Complete");
        // Max keeps unlocks from dropping when an earlier level is replayed, as in BulletHit.
        PlayerPrefs.SetInt("TotalLevelsUnlocked", Mathf.Max(PlayerPrefs.GetInt("TotalLevelsUnlocked"), PlayerPrefs.GetInt("CurrentLevel") + 1));
        Loading.Levelname = "Complete";
        SceneManager.LoadScene("Loading");
    }
}
