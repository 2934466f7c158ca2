using UnityEngine;

public class Way_Points : MonoBehaviour {
	public Transform[] waypoints;
	public float speed = 5f;
	int current;

	// Drives towards the current waypoint, then on to the next, round the route.
	void Update () {
		Vector3 target = waypoints[current].position;
		transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
		if (Vector3.Distance(transform.position, target) < 0.01f)
			current = (current + 1) % waypoints.Length;
	}
}
