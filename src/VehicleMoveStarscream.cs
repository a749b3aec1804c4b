using UnityEngine;

/// <summary>
/// Shuttles between two endpoints found by name and turns Vehicle half round at each end.
/// </summary>
public class VehicleMoveStarscream : MonoBehaviour
{
    public GameObject Vehicle;
    // Move transform from the game control
    Transform target1;
    Transform target2;
    // Movement speed
    public float speed;

    bool TowardsTarget1 = true;
    bool TowardsTarget2 ;

    void Start()
    {
       
        // Both names must exist in the scene when Start runs. Otherwise Find returns null and
        // .transform throws.
        target1 = GameObject.Find("StarscreamEndpoint1").transform;
        target2 = GameObject.Find("StarscreamEndpoint2").transform;
    }

    void Update()
    {
        // Every frame checks to see which target the object should move towards and runs that function if true
        if (TowardsTarget1) MoveToEndPoint1();
        // Reaching endpoint 1 starts the return leg in the same frame. Reaching endpoint 2 waits a
        // frame, because its flag was already checked.
        if (TowardsTarget2) MoveToEndPoint2();
    }

    void MoveToEndPoint1() 
    {
        //This function moves the transform (forward direction) to the position specified.
        float step = speed * Time.deltaTime; //Speed is still constant for each frame rate
        // The step is speed times frame time, for example 6 × 0.02 = 0.12 units. The position
        // never passes the target.
        transform.position = Vector3.MoveTowards(transform.position, target1.position, step); 
        
       //if transform is at the end point the target point can be updated (this is how we get it to loop back and forth)
        if (transform.position == target1.position)
        {
                TowardsTarget1 = false;
                TowardsTarget2 = true;
            Quaternion rotation = Vehicle.transform.rotation;

            // A turn of 180 and a turn of -180 about Y are the same half turn, so the heading only
            // ever takes two values.
            Vehicle.transform.rotation = rotation * Quaternion.Euler(0, 180, 0);
        }

    }
   
    void MoveToEndPoint2() 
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
