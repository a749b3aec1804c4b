/*
 * Swaps this vehicle for a robot when the player comes near. While it is still a vehicle, each
 * frame checks the distance to the object tagged "Player". The first time that distance is 100
 * units or less, it schedules SwitchVehicleToRobo for one second later.
 */
using UnityEngine;

public class AIRobotController : MonoBehaviour
{
    public GameObject EnemyRobot;
    private bool isVehicle;
    private GameObject Player;
    // Start is called before the first frame update
    void Start()
    {
        isVehicle = true;
        Player = GameObject.FindWithTag("Player");

    }

    // Update is called once per frame
    void Update()
    {
        if(isVehicle)
        { if (Vector3.Distance(gameObject.transform.position, Player.transform.position) <= 100.0f)
            {
                Debug.Log("Looks like working");
                Invoke("SwitchVehicleToRobo", 1.0f);
                // Cleared in the same frame as the Invoke, so the swap is scheduled only once even
                // though it runs a second later.
                isVehicle = false; }
        }
    }
    void SwitchVehicleToRobo()
    {
        bl_MiniMapItem Item1 = gameObject.GetComponent<bl_MiniMapItem>();
        Item1.HideItem();
        // The robot appears at the vehicle's position, takes its rotation on the next line, and
        // then the vehicle is deactivated.
        GameObject Robot = Instantiate(EnemyRobot, gameObject.transform.position, Quaternion.identity);
        Robot.transform.rotation = gameObject.transform.rotation;
        gameObject.SetActive(false);

    }
}
