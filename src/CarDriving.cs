/*
 * Drives this object back and forth between its start position and mt_endPoint at mf_carSpeed
 * units per second, facing its target on the horizontal plane. It heads out until it is within 5
 * units of the end point. Then mb_moveBack sends it back until its distance from the end point
 * reaches the start-to-end distance, and the trip repeats.
 */
using UnityEngine;

public class CarDriving : MonoBehaviour
{
    public Transform mt_endPoint;
    private Vector3 mv_startPoint;
    private bool mb_moveBack;
    float _startDist;
    public float mf_carSpeed;
    void Start()
    {
        mv_startPoint = transform.position;
        mb_moveBack = false;
    }

    // Update is called once per frame
    void Update()
    {
        // This is recomputed every frame, so moving mt_endPoint changes where the return leg
        // stops.
        _startDist = Vector3.Distance(mv_startPoint, mt_endPoint.position);
        CarDrive();
    }
    public void CarDrive()
    {
        if(Vector3.Distance(transform.position,mt_endPoint.position)>5.0f && !mb_moveBack)
        {Vector3 Point = mt_endPoint.position;
            // The target keeps the car's own height, so LookAt turns it without tilting.
            Point.y = transform.position.y;
            transform.LookAt(Point);
            transform.Translate(Vector3.forward * Time.deltaTime * mf_carSpeed);
        }
        else
        {mb_moveBack = true;
            // Example: with the start 50 units from the end, the car drives back while its
            // distance is under 50, then turns outward again.
            if (Vector3.Distance(transform.position,mt_endPoint.position)<_startDist)
            {Vector3 Point1 = mv_startPoint;
                Point1.y = transform.position.y;
                transform.LookAt(Point1);
                transform.Translate(Vector3.forward * Time.deltaTime * mf_carSpeed);
            }
            else
            { mb_moveBack = false; }

        }
    }

}
