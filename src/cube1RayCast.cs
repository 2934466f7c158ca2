using UnityEngine;

public class cube1RayCast : MonoBehaviour {
	// Cube1 is parked while a short ray down from it meets the fuel pad.
	void Update () {
		RaycastHit hit;
		Constants.cube1Parked = Physics.Raycast(transform.position, Vector3.down, out hit, 2f) && hit.collider.tag == "FuelPad";
	}
}
