using UnityEngine;

/// <summary>
/// Drives this transform through target1 to target5 in a loop and turns Vehicle, which may be a
/// different object, at each stop.
/// </summary>
public class VehicleMove : MonoBehaviour
{
    /// <summary>
    /// Vehicle and all five targets must be assigned in the Inspector, or the leg that uses a
    /// missing one throws.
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
    /// Exactly one of these flags is true at a time, and it names the leg in progress.
    /// </summary>
    bool TowardsTarget1 = true;
    bool TowardsTarget2;
    bool TowardsTarget3 ;
    bool TowardsTarget4 ;
    bool TowardsTarget5 ;

    void Start()
    {
        
    }

    void Update()
    {
        // Every frame checks to see which target the object should move towards and runs that function if true
        if (TowardsTarget1)MoveToEndPoint1();
        // This check runs after the previous call, so reaching a target starts the next leg in the
        // same frame. Only the wrap from 5 back to 1 waits a frame.
        if (TowardsTarget2)MoveToEndPoint2();
        if (TowardsTarget3)MoveToEndPoint3();
        if (TowardsTarget4) MoveToEndPoint4();
        if (TowardsTarget5)MoveToEndPoint5();
       
    }

    void MoveToEndPoint1() //This is where the fun is
    {
        //This function moves the transform (forward direction) to the position specified.
        float step = speed * Time.deltaTime; //Speed is still constant for each frame rate
        // MoveTowards never overshoots. At speed 5 with 0.02 s frames the step is 0.1, and once
        // within 0.1 of the target it lands exactly on it. At speed 0 the vehicle never arrives.
        transform.position = Vector3.MoveTowards(transform.position, target1.position, step); 
        
        //if transform is at the end point the target point can be updated (this is how we get it to loop back and forth)
        if (transform.position == target1.position)
        {
                TowardsTarget1 = false;
                TowardsTarget2 = true;
            Quaternion rotation = Vehicle.transform.rotation;

            // The turn is relative, so the heading after each stop depends on the heading before
            // it.
            Vehicle.transform.rotation = rotation * Quaternion.Euler(0,90,0);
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
            // An absolute heading instead of a relative turn, so the accumulated turns are reset
            // once per loop.
            Vehicle.transform.rotation = Quaternion.Euler(0, -180f, 0);
        }
    }

   
}
