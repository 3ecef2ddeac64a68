/*
 * Holds a list of Transforms that can be edited in the Inspector.
 */
using UnityEngine;
using System.Collections.Generic;
public class SAICWaypointsContainer : MonoBehaviour {
	public List<Transform> waypoints = new List<Transform>();
}
