using UnityEngine;

/// <summary>
/// Loops this transform through five Inspector targets, turns Vehicle at three of the stops, and
/// logs each arrival.
/// </summary>
public class VehicleMoveWarPath : MonoBehaviour
{
   /// <summary>
   /// Vehicle and all five targets must be assigned, or the leg that reads a missing one throws.
   /// </summary>
   public GameObject Vehicle;
    // Move transform from the game control
    public Transform target1;
    public Transform target2;
    public Transform target3;
    public Transform target4;
    public Transform target5;
    // Movement speed
    public float speed;

    /// <summary>
    /// Exactly one flag is true at a time, and it names the leg in progress.
    /// </summary>
    bool TowardsTarget1 = true;
    bool TowardsTarget2;
    bool TowardsTarget3;
    bool TowardsTarget4;
    bool TowardsTarget5;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Every frame checks to see which target the object should move towards and runs that function if true
        if (TowardsTarget1) MoveToEndPoint1();
        // Each check follows the previous call, so a leg that ends starts the next one in the same
        // frame. Only the wrap from 5 back to 1 waits a frame.
        if (TowardsTarget2) MoveToEndPoint2();
        if (TowardsTarget3) MoveToEndPoint3();
        if (TowardsTarget4) MoveToEndPoint4();
        if (TowardsTarget5) MoveToEndPoint5();
      
    }

    void MoveToEndPoint1() //This is where the fun is
    {
        //This function moves the transform (forward direction) to the position specified.
        float step = speed * Time.deltaTime; //Speed is still constant for each frame rate
        // At speed 5 with 0.02 s frames the step is 0.1. MoveTowards lands exactly on the target
        // once it is within one step, so arrival is detected.
        transform.position = Vector3.MoveTowards(transform.position, target1.position, step); 
        
        //if transform is at the end point the target point can be updated (this is how we get it to loop back and forth)
        if (transform.position == target1.position)
        {
                TowardsTarget1 = false;
                TowardsTarget2 = true;
             // Logged once per arrival, because the flag is cleared in the same block.
             Debug.Log("destination 1 reached");
            Quaternion rotation = Vehicle.transform.rotation;

            // The turn is relative, so each heading builds on the one before it.
            Vehicle.transform.rotation = rotation * Quaternion.Euler(0, 90, 0);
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
            TowardsTarget3 = true;
          Debug.Log("destination 2 reached");
            Quaternion rotation = Vehicle.transform.rotation;

            Vehicle.transform.rotation = rotation * Quaternion.Euler(0, 90, 0);
        }

    } 
    void MoveToEndPoint3() //This is where the fun is
    {
        //This function moves the transform (forward direction) to the position specified.
        float step = speed * Time.deltaTime; //Speed is still constant for each frame rate
        transform.position = Vector3.MoveTowards(transform.position, target3.position, step); 
        
        //if transform is at the end point the target point can be updated (this is how we get it to loop back and forth)
        if (transform.position == target3.position)
        {
            TowardsTarget3 = false;
            TowardsTarget4 = true;
              Debug.Log("destination 3 reached");
            Quaternion rotation = Vehicle.transform.rotation;

            Vehicle.transform.rotation = rotation * Quaternion.Euler(0, 90, 0);
        }

    }
    void MoveToEndPoint4()
    {
        //This function moves the transform (forward direction) to the position specified.
        float step = speed * Time.deltaTime; //Speed is still constant for each frame rate
        transform.position = Vector3.MoveTowards(transform.position, target4.position, step); 
        
        //if transform is at the end point the target point can be updated (this is how we get it to loop back and forth)
        if (transform.position == target4.position)
        {
            // Reaching target4 changes the leg but does not turn the vehicle.
            TowardsTarget4 = false;
            TowardsTarget5 = true;
            Debug.Log("destination 4 reached");
        }
    }
   
    void MoveToEndPoint5()
    {
        //This function moves the transform (forward direction) to the position specified.
        float step = speed * Time.deltaTime; //Speed is still constant for each frame rate
        transform.position = Vector3.MoveTowards(transform.position, target5.position, step);
        
        //if transform is at the end point the target point can be updated (this is how we get it to loop back and forth)
        if (transform.position == target5.position)
        {

            TowardsTarget5 = false;
            TowardsTarget1 = true;
            Debug.Log("destination 5 reached");
            // An absolute heading of world +Z, so the three relative turns are reset once per
            // loop.
            Vehicle.transform.rotation = Quaternion.identity;
        }
    }
}
