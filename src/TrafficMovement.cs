/*
 * Moves the object forward along its own facing, speed units a second.
 */
using UnityEngine;

public class TrafficMovement : MonoBehaviour {
	public float speed = 5f;

	void Update () {
		transform.position = transform.position + transform.TransformDirection(Vector3.forward) * speed * Time.deltaTime;
	}
}
