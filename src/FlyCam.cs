/*
 * Steers this object around the waypoints in WaypointCam's shared array, looping back to the
 * first. Each frame it turns gradually toward the current waypoint and always moves forward along
 * its own facing. It switches to the next waypoint once that point is within magnitudeMax, so the
 * array must be filled by WaypointCam.Awake first.
 */
using UnityEngine;

public class FlyCam : MonoBehaviour {

    private int currentWaypoint;
    public float rotateSpeed = 1f;
    public float moveSpeed = 10f;
    public float magnitudeMax = 10f;

    // Update is called once per frame
    void Update()
    {

        //Cek if waypoints are assigned to scipt ,
        if (WaypointCam.waypoints.Length > 0)
        {


            //Calculate Target Direction
            Vector3 relativePos = transform.InverseTransformPoint(new Vector3(WaypointCam.waypoints[currentWaypoint].position.x,
                WaypointCam.waypoints[currentWaypoint].position.y,
                WaypointCam.waypoints[currentWaypoint].position.z));

            //Rotation
            Vector3 targetDir = new Vector3(WaypointCam.waypoints[currentWaypoint].position.x,
                WaypointCam.waypoints[currentWaypoint].position.y,
                WaypointCam.waypoints[currentWaypoint].position.z);
            var targetRotation = Quaternion.LookRotation(targetDir - transform.position);
            // A larger rotateSpeed turns faster, so the object swings wider or tighter around each
            // point.
            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * rotateSpeed);

            //Translate Pos
            Vector3 fwr = transform.TransformDirection(Vector3.forward);
            transform.position += fwr * moveSpeed * Time.deltaTime;            

            // This offset is in local space, so the object's scale changes the measured distance.
            if (relativePos.magnitude < magnitudeMax)
            {
                currentWaypoint++;
                if (currentWaypoint >= WaypointCam.waypoints.Length)
                {
                    currentWaypoint = 0;
                }
            }
        }
    }

}
