using UnityEngine;

/// <summary>
/// Shuttles between the two named endpoints and turns Vehicle half round at each end.
/// </summary>
public class VehicleMoveBreakAway : MonoBehaviour
{
    public GameObject Vehicle;
    // Move transform from the game control
    Transform target1;
    Transform target2;
    // Movement speed
    public float speed;

    bool TowardsTarget1 = true;
    bool TowardsTarget2 ;
    // Start is called before the first frame update
    void Start()
    {
        // The endpoints are looked up once, by exact name. A missing name makes Find return null
        // and .transform throw, and endpoints created later are not picked up.
        target1 = GameObject.Find("BreakAwayEndpoint1").transform;
        target2 = GameObject.Find("BreakAwayEndpoint2").transform;
    }

    // Update is called once per frame
    void Update()
    {
        // Every frame checks to see which target the object should move towards and runs that function if true
        if (TowardsTarget1) MoveToEndPoint1();
        // Reaching endpoint 1 starts the return leg in the same frame. Reaching endpoint 2 waits a
        // frame, because its flag was already checked.
        if (TowardsTarget2) MoveToEndPoint2();
    }

    void MoveToEndPoint1() //This is where the fun is
    {
        //This function moves the transform (forward direction) to the position specified.
        float step = speed * Time.deltaTime; //Speed is still constant for each frame rate
        // The step is speed times frame time, for example 4 × 0.025 = 0.1 units. MoveTowards stops
        // exactly on the target.
        transform.position = Vector3.MoveTowards(transform.position, target1.position, step); 
        
        //if transform is at the end point the target point can be updated (this is how we get it to loop back and forth)
        if (transform.position == target1.position)
        {
                TowardsTarget1 = false;
                TowardsTarget2 = true;
            Quaternion rotation = Vehicle.transform.rotation;

            // A turn of 180 and a turn of -180 about Y are the same half turn, so the heading
            // alternates between two values.
            Vehicle.transform.rotation = rotation * Quaternion.Euler(0, 180, 0);
        }

    }
   
    void MoveToEndPoint2() //This is where the fun is
    {
        //This function moves the transform (forward direction) to the position specified.
        float step = speed * Time.deltaTime; //Speed is still constant for each frame rate
        transform.position = Vector3.MoveTowards(transform.position, target2.position, step);
        
        //if transform is at the end point the target point can be updated (this is how we get it to loop back and forth)
        if (transform.position == target2.position)
        {
            TowardsTarget2 = false;
            TowardsTarget1 = true;
            Quaternion rotation = Vehicle.transform.rotation;

            Vehicle.transform.rotation = rotation * Quaternion.Euler(0, -180, 0);
        }

    } 
   
}
