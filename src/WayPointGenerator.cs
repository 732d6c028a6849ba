/*
 * Holds a movement mode, a target and an ordered waypoint list. In the editor, it draws each
 * waypoint as a translucent cyan sphere of radius 2, with green lines joining consecutive points.
 */
using System.Collections.Generic;
using UnityEngine;


public class WayPointGenerator : MonoBehaviour
{
    public enum Type
    {
        FollowWaypoints,
        ChaseThisObject
    }

    public Type type;
    public Transform target;
    public List<Transform> waypoints = new List<Transform>();

    void OnDrawGizmos()
    {
        for (int i = 0; i < waypoints.Count; i++)
        {
            Gizmos.color = new Color(0, 1, 1, 0.3f);
            // Null entries are skipped so empty list slots draw nothing.
            if (waypoints[i])
                Gizmos.DrawSphere(waypoints[i].transform.position, 2f);
            if (i < waypoints.Count - 1)
            {
                if (waypoints[i] && waypoints[i + 1] && waypoints.Count > 0)
                {
                    Gizmos.color = Color.green;

                    if (i < waypoints.Count - 1)
                        Gizmos.DrawLine(waypoints[i].position, waypoints[i + 1].position);

                    // The closing line from the last waypoint back to the first needs at least
                    // three entries, and it is redrawn on each qualifying step.
                    if (i < waypoints.Count - 2 && waypoints[0] && waypoints[waypoints.Count - 1])
                        Gizmos.DrawLine(waypoints[waypoints.Count - 1].position, waypoints[0].position);

                }
            }
        }
    }





}
