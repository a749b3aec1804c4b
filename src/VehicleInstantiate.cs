/*
 * Spawns one copy of each vehicle prefab one second after start, each at the position and rotation
 * of a scene object found by name.
 */
using UnityEngine;

public class VehicleInstantiate : MonoBehaviour
{
    public GameObject StarscreamPrefab;
    public GameObject BreakawayPrefab;

    void Awake()
    {
        
    }

    //Instantiate vehicles after 1 second, the position is on Vehicles patrol
    void Start()
    {
        // Invoke looks the methods up by name, so these strings must match the method names below.
        Invoke("CreateStarscreamVehicle", 1f);
        Invoke("CreateBreakawayVehicle", 1f);
    }

    void CreateStarscreamVehicle()
    {
        // GameObject.Find returns null when no active object has this name, and .transform then
        // throws.
        Transform sspatrol = GameObject.Find("StarscreamEndpoint2").transform;

        Instantiate(StarscreamPrefab, sspatrol.position, sspatrol.rotation);
    }

    void CreateBreakawayVehicle()
    {
        Transform bwpatrol = GameObject.Find("BreakAwayEndpoint2").transform;
        Instantiate(BreakawayPrefab, bwpatrol.position, bwpatrol.rotation);
    }
}
