/*
 * Links one waypoint to the waypoints that may follow it. FollowMe chooses among them, and an
 * empty array ends the route.
 */
using UnityEngine;

public class ParcoursInit : MonoBehaviour 
{
    public GameObject[] nextId;
}
