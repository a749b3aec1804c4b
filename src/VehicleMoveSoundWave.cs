using UnityEngine;

/// <summary>
/// Shuttles between two endpoints assigned in the Inspector and turns Vehicle half round at each
/// end.
/// </summary>
public class VehicleMoveSoundWave : MonoBehaviour
{
    public GameObject Vehicle;
    // Move transform from the game control
    public Transform target1;
    /// <summary>
    /// Both targets must be assigned, or the first leg that reads a missing one throws.
    /// </summary>
    public Transform target2;
    // Movement speed
    public float speed;

    bool TowardsTarget1 = true;
    bool TowardsTarget2 ;
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        // Every frame checks to see which target the object should move towards and runs that function if true
        if (TowardsTarget1) MoveToEndPoint1();
        // Reaching target1 starts the return leg in the same frame. Reaching target2 waits a
        // frame, because its flag was already checked.
        if (TowardsTarget2) MoveToEndPoint2();
        
    }

    void MoveToEndPoint1() //This is where the fun is
    {
        //This function moves the transform (forward direction) to the position specified.
        float step = speed * Time.deltaTime; //Speed is still constant for each frame rate
        // The step is speed times frame time. MoveTowards lands exactly on the target once within
        // one step, so the equality test below succeeds.
        transform.position = Vector3.MoveTowards(transform.position, target1.position, step); 
        
        //if transform is at the end point the target point can be updated (this is how we get it to loop back and forth)
        if (transform.position == target1.position)
        {
                TowardsTarget1 = false;
                TowardsTarget2 = true;
            Quaternion rotation = Vehicle.transform.rotation;

            // Turning by 180 then -180 makes the heading alternate between two values.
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
