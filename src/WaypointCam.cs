/*
 * Collects this object's Transform and its children's Transforms into a static array that FlyCam
 * reads. In the editor, it can also draw each point as a solid sphere inside a wire sphere.
 */
using UnityEngine;

public class WaypointCam : MonoBehaviour {

    public static Transform[] waypoints;
    public bool          draw = true;
    public Color         WaypointsColor = new Color(1.0f, 0.0f, 0.0f, 1.0f);

    void Awake()
    {

        waypoints = gameObject.GetComponentsInChildren<Transform>();

    }

    void OnDrawGizmos()
    {

        if (draw == true)
        {

            // Refilling the array here keeps the spheres matched to edits to the children,
            // including while the game is not running.
            waypoints = gameObject.GetComponentsInChildren<Transform>();

            foreach (Transform waypoint in waypoints)
            {
                Gizmos.color = WaypointsColor;
                Gizmos.DrawSphere(waypoint.position, 1.0f);
                Gizmos.color = WaypointsColor;
                Gizmos.DrawWireSphere(waypoint.position, 6.0f);
            }
        }
    }
}
